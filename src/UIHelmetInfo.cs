/*
 * Helmet info panel holding a serialized list of text slots and strings; SetInfo fills the slot at
 * an index and Close hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIHelmetInfo : MonoBehaviour
{
    #region DECLARING VARIABLE
    [SerializeField]
    private List<Info> _info;
    #endregion
    #region START UPDATE
    #endregion
    #region PUBLIC ACTION
    public void SetInfo(int index_)
    {
        // The name is the helmet enum's name plus "-HEAD", e.g. Cricket gives "Cricket-HEAD"; an
        // index outside _info makes the list indexer throw.
        _info[index_]._Name.text = _info[index_]._helmet.ToString() + "-HEAD";
        _info[index_]._Description.text = _info[index_]._description;
    }
    #endregion
    #region BUTTON ACTION
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    #endregion
    #region STRUCT
    [System.Serializable]
    public class Info
    {
        public Text _Name;
        public Text _Description;
        public string _playerName;
        public string _description;
        public cs_StoreHelmetController.Helmets _helmet = cs_StoreHelmetController.Helmets.Cricket;
    }
    #endregion
}
