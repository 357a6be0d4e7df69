/*
 * Lets a UI Image take clicks only where its sprite is not fully transparent. Unity's canvas
 * raycaster asks IsRaycastLocationValid for each hit candidate. The method maps the screen point
 * into the rect, turns it into a 0 to 1 fraction, and samples the matching pixel of the sprite's
 * texture region. Init caches the RectTransform and Image on both Start and OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaRaycastFilter : MonoBehaviour, ICanvasRaycastFilter
{
    private RectTransform rectTransform;

    private Image image;

    private void Start()
    {
        Init();
    }

    private void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        rectTransform = transform as RectTransform;
        image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector2 localPosition;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out localPosition);

        // The offset from the rect's bottom-left corner is divided by the size, so each axis runs
        // 0 to 1. For example, with rect min (-50,-50) and size 100x100, local point (0,0) becomes
        // (0.5,0.5).
        Vector2 normalizedPosition = localPosition - rectTransform.rect.min;
        normalizedPosition.x /= rectTransform.rect.width;
        normalizedPosition.y /= rectTransform.rect.height;

        var texture = image.sprite.texture;
        var rect = image.sprite.textureRect;
        // Offsets into the sprite's own area of the texture, which matters when the sprite sits in
        // an atlas.
        var color = texture.GetPixel((int)(rect.x + normalizedPosition.x * rect.width), (int)(rect.y + normalizedPosition.y * rect.height));

        // Any alpha above zero counts as a hit, so only fully transparent pixels let the click
        // pass through.
        return color.a > 0;
    }
    //How to use: 
    //Sprite -> Import type set: Sprite(2D & UI)
    //Sprite -> Read / Write Enabled: True
    //Sprite -> Texture Type: Advanced\
    //Search Alpha Raycast Filter in unity click [Alpha Raycast Filter] -> Alpha Raycast Filter Script
    //Attach script on.
    //Done.
}
