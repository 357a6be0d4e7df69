/*
 * An Inspector-edited data model for procedural buildings. Each Building holds a floor count, a
 * chunk count and a list of Graphs, and each Graph lists named Difficulties with percentages.
 * Serialized private fields keep the values editable in the Inspector, while the getter-only
 * properties give code read-only access.
 */
using System.Collections.Generic;
using UnityEngine;

public class mePCG_Database : MonoBehaviour {
    [SerializeField]
    private List<Building> _Buildings;

    private void Start () {
        int random_ = Random.Range(1, 101);
        
    }

    public List<meChunk> GetBuilding (int buildingNumber_, int attempt_) {
        return null;
    }

    [System.Serializable]
    public class Building {
        [SerializeField]
        private int _Floors;
        /// <summary>
        /// Getter only; the value comes from serialized data.
        /// </summary>
        public int Floors   { get { return _Floors; } }

        [SerializeField]
        private int _Chunks;
        public int Chunks   { get { return _Chunks; } }

        [SerializeField]
        private List<Graph> _Graphs;
        public List<Graph> Graphs { get { return _Graphs; } }

        [SerializeField]
        private string _Name = "Building";
    }

    [System.Serializable]
    public class Graph {
        [SerializeField]
        private List<Difficulty> _Difficulties;
        public List<Difficulty> Difficulties { get { return _Difficulties; } }

        [SerializeField]
        private string _Name = "Graph";
    }

    [System.Serializable]
    public class Difficulty {
        [SerializeField]
        private string _Name;
        public string Name { get { return _Name; } }

        [SerializeField]
        private int _Percentage;
        public int Percentage { get { return _Percentage; } }
    }
}
