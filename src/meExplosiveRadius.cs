/*
 * A blast area that meExplosive enables when it explodes; it acts on whatever enters it. Other
 * explosives are told to Explode, which chains only if each is itself armed and visible. One-hit
 * breakable floors, flower pots, luggage trolleys, sofas and both enemy kinds are deactivated and
 * their effects played. vfxPlayed limits the wall-break effect to one pair per activation.
 */
using UnityEngine;

public class meExplosiveRadius : MonoBehaviour {

    bool vfxPlayed;

    private void OnEnable()
    {
        vfxPlayed = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTransform = other.GetComponent<Transform>();

            // The radius is excluded from its own parent explosive; this assumes the radius object
            // has a parent.
            if (otherTransform.GetComponent<meExplosive>() && otherTransform.gameObject != transform.parent.gameObject)
            {
                otherTransform.GetComponent<meExplosive>().Explode();
            }

            if (otherTransform.GetComponent<meFloorBreakable>() != null && otherTransform.GetComponent<meFloorBreakable>().floorBreakableTypeIs == meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable)
            {
                otherTransform.gameObject.SetActive(false);

                // One blast can hit several wall pieces; the flag, cleared in OnEnable, plays the
                // effect pair only for the first.
                if (!vfxPlayed)
                {   
                    // Both effects are anchored to the blast centre, 2.96 above and 1.46 below it,
                    // not to the wall piece hit.
                    Vector2 pos1 = new Vector2(transform.position.x, transform.position.y + 2.96f);
                    Vector2 pos2 = new Vector2(transform.position.x, transform.position.y - 1.46f);

                    meVFX_Controller.PlayEffects("CS_VFX_ExplosiveWallBreak", pos1);
                    meVFX_Controller.PlayEffects("CS_VFX_ExplosiveWallBreak", pos2);

                    vfxPlayed = true;
                }
            }

            if (otherTransform.GetComponent<meFlowerPot>() != null)
            {
                // Deactivating first still works, since GetComponent and position remain readable
                // on an inactive object.
                otherTransform.gameObject.SetActive(false);
                // The name comes from the meProps base type, which meFlowerPot, meLuggageTrolly
                // and meSofa derive from.
                meVFX_Controller.PlayEffects(otherTransform.GetComponent<meProps>().vfxNameToPlay, otherTransform.position);
            }

            if (otherTransform.GetComponent<meLuggageTrolly>() != null
                )
            {
                otherTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(otherTransform.GetComponent<meProps>().vfxNameToPlay, otherTransform.position);
            }

            if (otherTransform.GetComponent<meSofa>() != null
                )
            {
                otherTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(otherTransform.GetComponent<meProps>().vfxNameToPlay, otherTransform.position);
            }
            if (otherTransform.GetComponent<meEnemy_Dynamic>() != null)
            {
                // Enemies supply their own enemyDieVFXName rather than a props effect name.
                otherTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(otherTransform.GetComponent<meEnemy_Dynamic>().enemyDieVFXName, otherTransform.position);
            }

            if (otherTransform.GetComponent<meEnemy_Static>() != null)
            {
                otherTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(otherTransform.GetComponent<meEnemy_Static>().enemyDieVFXName, otherTransform.position);
            }
        }
    }
}
