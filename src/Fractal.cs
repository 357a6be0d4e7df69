/*
 * Builds a recursive mesh fractal: each node adds its own mesh filter and renderer and, while
 * below maxDepth, spawns three children half a second apart. Each child copies mesh, material,
 * depth limit and scale from its parent, sits one level deeper, is parented to it and placed on
 * its up, right or left side. Children run Start themselves, so the tree keeps growing until nodes
 * reach maxDepth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fractal : MonoBehaviour
{
    #region Partial
    public Mesh mesh;
    public Material material;
    #endregion
    #region Optional

    //Display Control
    public int maxDepth;
    public float childScale;
    #endregion
    #region DECLARING VARIABLE

    private int depth;
    #endregion
    #region ON INPUT YIELD ACTION
    void Start()
    {
        gameObject.AddComponent<MeshFilter>().mesh = mesh;
        gameObject.AddComponent<MeshRenderer>().material = material;
        if (depth < maxDepth)
        {
            StartCoroutine(CreateChilds());
        }

    }
    void Initialize(Fractal parent, Vector3 direction, Quaternion orientation)
    {
        mesh = parent.mesh;
        material = parent.material;
        maxDepth = parent.maxDepth;
        // With maxDepth 2, nodes exist at depths 0, 1 and 2, and only the depth-2 nodes spawn
        // none.
        depth = parent.depth + 1;
        childScale = parent.childScale;
        transform.parent = parent.transform;
        transform.localScale = Vector3.one * childScale;
        transform.localPosition = Vector3.up * (.5f + (.5f * childScale));

        // Half the parent's unit size plus half the child's: with childScale 0.5 the offset is
        // 0.75 along direction, so the child's face meets the parent's.
        transform.localPosition = direction * (.5f + (.5f * childScale));
        transform.localRotation = orientation;

    }
    #endregion
    #region ENUMERATORS
    IEnumerator CreateChilds()
    {
        yield return new WaitForSeconds(0.5f);
        // Initialize runs right after AddComponent, before the child's Start, so the child already
        // has its mesh and depth when Start checks them.
        new GameObject("Fractal Child").AddComponent<Fractal>().Initialize(this, Vector3.up, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        new GameObject("Fractal Child").AddComponent<Fractal>().Initialize(this, Vector3.right, Quaternion.Euler(0f, 0f, -90f));
        yield return new WaitForSeconds(0.5f);
        new GameObject("Fractal Child").AddComponent<Fractal>().Initialize(this, -Vector3.right, Quaternion.Euler(0, 0, 90f));
        yield return null;
    }
    #endregion
}
