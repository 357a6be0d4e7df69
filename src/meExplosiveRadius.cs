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
            Transform tempTransform = other.GetComponent<Transform>();

            // Skips this explosive's own parent so it does not retrigger itself. Any other
            // explosive chains through its own Explode gates.
            if (tempTransform.GetComponent<meExplosive>() && tempTransform.gameObject != transform.parent.gameObject)
            {
                tempTransform.GetComponent<meExplosive>().Explode();
            }

            // Only one-hit breakable floors are destroyed. The wall-break effect plays once per
            // activation, 2.96 units above and 1.46 units below the centre.
            if (tempTransform.GetComponent<meFloorBreakable>() != null && tempTransform.GetComponent<meFloorBreakable>().floorBreakableTypeIs == meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable)
            {
                tempTransform.gameObject.SetActive(false);

                if (!vfxPlayed)
                {   
                    Vector2 pos1 = new Vector2(transform.position.x, transform.position.y + 2.96f);
                    Vector2 pos2 = new Vector2(transform.position.x, transform.position.y - 1.46f);

                    meVFX_Controller.PlayEffects("CS_VFX_ExplosiveWallBreak", pos1);
                    meVFX_Controller.PlayEffects("CS_VFX_ExplosiveWallBreak", pos2);

                    vfxPlayed = true;
                }
            }

            // Flower pots, trolleys and sofas are removed outright, without their prop explosion
            // path, so they give no coin reward or prop sound.
            if (tempTransform.GetComponent<meFlowerPot>() != null)
            {
                tempTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(tempTransform.GetComponent<meProps>().vfxNameToPlay, tempTransform.position);
            }

            if (tempTransform.GetComponent<meLuggageTrolly>() != null
                )
            {
                tempTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(tempTransform.GetComponent<meProps>().vfxNameToPlay, tempTransform.position);
            }

            if (tempTransform.GetComponent<meSofa>() != null
                )
            {
                tempTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(tempTransform.GetComponent<meProps>().vfxNameToPlay, tempTransform.position);
            }
            // Enemies in the radius are removed with their own death effect.
            if (tempTransform.GetComponent<meEnemy_Dynamic>() != null)
            {
                tempTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(tempTransform.GetComponent<meEnemy_Dynamic>().enemyDieVFXName, tempTransform.position);
            }

            if (tempTransform.GetComponent<meEnemy_Static>() != null)
            {
                tempTransform.gameObject.SetActive(false);
                meVFX_Controller.PlayEffects(tempTransform.GetComponent<meEnemy_Static>().enemyDieVFXName, tempTransform.position);
            }
        }
    }
}
