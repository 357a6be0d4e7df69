/*
 * Fades a luggage box out and then disables it. The fade starts in three cases: when the box
 * leaves the camera after being seen once, when DecreaseAlpha is called, or when it touches a
 * floor, side wall, laser fence or base after a two-second grace period. Touching also detaches
 * the shared boxes parent. Alpha falls by 0.25 per second, so a full fade takes four seconds.
 */
using UnityEngine;

public class meLuggageTrollyBoxes : MonoBehaviour
{
    [SerializeField]
    private meChildPosRotRessetterAsOnStart luggageBoxesParent;


    private SpriteRenderer sp;
    private VisibleOrNot visibleOrNot;

    private bool decreaseAlpha;
    private bool alphaCanbedecreased;
    private bool onceVisibleByCam;

    private float alphaValue = 1f;



    private void Awake()
    {
        // Replaces the inspector value with the nearest such component on this object or its
        // ancestors.
        luggageBoxesParent = GetComponentInParent<meChildPosRotRessetterAsOnStart>();
        sp = GetComponent<SpriteRenderer>();
        visibleOrNot = GetComponent<VisibleOrNot>();
    }

    /// <summary>
    /// Each enable restores full opacity, clears every flag and restarts the grace timer.
    /// </summary>
    private void OnEnable()
    {
        alphaValue = 1f;
        decreaseAlpha = false;
        alphaCanbedecreased = false;
        onceVisibleByCam = false;

        UpdateColor();

        // Contacts in the first 2 s after enable neither start the fade nor detach the parent.
        Invoke("EnableAlphaCanBeDecreased", 2);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // A first sighting is recorded, so a box spawned off screen does not fade before the
        // camera has seen it.
        if (visibleOrNot.isVisibleByCamera && !onceVisibleByCam)
        {
            onceVisibleByCam = true;
        }

        if (!visibleOrNot.isVisibleByCamera && onceVisibleByCam)
        {
            decreaseAlpha = true;
        }

        if (decreaseAlpha)
        {
            // Starting from 1, alpha reaches 0 after four seconds; the object disables once alpha
            // drops below zero.
            alphaValue -= Time.deltaTime / 4f;

            if (alphaValue < 0)
            {
                decreaseAlpha = false;
                gameObject.SetActive(false);
            }

            UpdateColor();
        }
    }

    public void DecreaseAlpha()
    {
        // This starts the fade at once and skips the two-second grace period.
        decreaseAlpha = true;
    }

    private void EnableAlphaCanBeDecreased()
    {
        alphaCanbedecreased = true;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other != null)
        {
            Transform otherTransform = other.gameObject.GetComponent<Transform>();

			if (otherTransform.GetComponent<meFloorBreakable>() || otherTransform.GetComponent<meFloorSideWall>() ||
				otherTransform.GetComponent<meBase>())
			{
				if (alphaCanbedecreased)
				{
					// Detaching the shared parent means later motion of its former parent no
					// longer moves the boxes.
					luggageBoxesParent.transform.parent = null;

					decreaseAlpha = true;
				}
			}
		}
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTransform = other.GetComponent<Transform>();

            if (otherTransform.GetComponent<meWallLaserFence>() || otherTransform.GetComponent<meBase>())
            {
                if (alphaCanbedecreased)
                {
                    luggageBoxesParent.transform.parent = null;

                    decreaseAlpha = true;
                }
            }
        }
    }

	private void UpdateColor()
    {
        sp.color = new Color(sp.color.r, sp.color.g, sp.color.b, alphaValue);
    }


}
