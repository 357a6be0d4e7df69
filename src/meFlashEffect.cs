using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Add this script to the object along with an image component.
/// </summary>
public class meFlashEffect : MonoBehaviour {

    Image image;
    bool isFlashing;

    [SerializeField][Range(0,1)] float intensity;

    [SerializeField] float flashSpeed = 5;

    float storeIntensity;
    // Use this for initialization
    void Start () {
        image = GetComponent<Image>();

        // The inspector intensity is kept as the start value for every flash.
        storeIntensity = intensity;
	}

    /// <summary>
    /// Restarts the flash from full intensity even if one is already running.
    /// </summary>
    public void Flash()
    {
        intensity = storeIntensity;

        isFlashing = true;
    }

    // Update is called once per frame
    void Update () {
        if (isFlashing && intensity > 0)
        {
            // Fades at flashSpeed per second, so an intensity of 1 at speed 5 lasts about 0.2 s.
            // The last frame can set a slightly negative alpha.
            intensity -= Time.deltaTime * flashSpeed;
            FillImage();

            if (intensity < 0)
            {
                isFlashing = false;
            }

        }
    }

    void FillImage()
    {
        // Always draws white; only the alpha changes.
        image.color = new Color(1, 1, 1, intensity);
    }
}
