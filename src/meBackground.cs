/*
 * Gives every building renderer a random sprite at start and on each MoveBackground call, and
 * passes layer resets on to the parallax component on the same object.
 */
using UnityEngine;

public class meBackground : MonoBehaviour
{
    [SerializeField]
    private Sprite[] backgroundBuildingSprites;

    [SerializeField]
    private SpriteRenderer[] backgroundBuildingSpriteRenderers;

    public meBackgroundParallex backgroundParallex;

    void Start()
    {
        ChangeBuildingsRandomSprite();
        backgroundParallex = GetComponent<meBackgroundParallex>();
    }

    public void MoveBackground(float _xPos)
    {
        ChangeBuildingsRandomSprite();
    }

    private void ChangeBuildingsRandomSprite()
    {
        foreach (SpriteRenderer buildingRenderer in backgroundBuildingSpriteRenderers)
        {
            // Integer Random.Range excludes its max, so with 4 sprites the index is 0 to 3;
            // renderers may end up sharing a sprite.
            buildingRenderer.sprite = backgroundBuildingSprites[Random.Range(0, backgroundBuildingSprites.Length)];
        }
    }

    public void SetParallexLayersInitialPos()
    {
        backgroundParallex.SetBackgroundsLocalPosition();
    }
}
