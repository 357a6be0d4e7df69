/*
 * Slides each background layer along x every frame against the camera's x movement (horizontal
 * mode) or the player's (vertical mode), scaled per layer by its negated world z and eased with
 * Lerp. Start caches those factors and each layer's starting local x, selects horizontal mode and
 * records baseline positions; the active mode then measures movement since its baseline each frame
 * and advances it. SetBackgroundsLocalPosition puts layers back at their cached x and
 * re-baselines, and the public setters switch mode at run time.
 */
using UnityEngine;

public class meBackgroundParallex : MonoBehaviour
{
    private Transform mainCamera;

    [SerializeField]
    private Transform[] backgrounds;

    private Transform playerTransform;

    [SerializeField]
    private float[] backgroundsZpos;

    [SerializeField]
    private float[] backgroundsInitialXpos;

    private float backgroundsStartXpos;

    private Vector3 camPreviousPos;
    private Vector3 playerPreviousPos;

    [SerializeField]
    private float smoothing = 1f;

    private float backgroundTargetXpos;

    public enum ParallexType
    {
        none,
        horizontalPlayerRunTime,
        verticalPlayerFallingTime
    }

    public ParallexType parallexType;//Toggling on runtime.

    private void Awake()
    {
        mainCamera = Camera.main.transform;
        // Reallocating drops any inspector values; Start fills every entry from the layers' z.
        backgroundsZpos = new float[backgroundsZpos.Length];
        playerTransform = meObjectsPoolingManager.instance.player.transform;
    }

    private void Start()
    {
        backgroundsStartXpos = backgrounds[backgrounds.Length - 1].transform.localPosition.x;

        for (int i = 0; i < backgrounds.Length; i++)
        {
            // A layer at z = 3 gets factor -3, and one at z = 0 never moves.
            backgroundsZpos[i] = backgrounds[i].position.z * -1;
            backgroundsInitialXpos[i] = backgrounds[i].localPosition.x;
        }

        SetHorizontalParallex();
        // Baselines are taken after the caches so the first Update sees no movement.
        GetInitialPositions();
    }

    private void Update()
    {
        if (parallexType == ParallexType.horizontalPlayerRunTime)
        {
            for (int i = 0; i < backgrounds.Length; i++)
            {
                // Camera moving +0.5 in x with factor -3 gives distance (-0.5)(-3) = 1.5, so the
                // target is 1.5 to the right.
                float distance = (camPreviousPos.x - mainCamera.position.x) * backgroundsZpos[i];
                backgroundTargetXpos = backgrounds[i].position.x + distance;
                Vector3 backgroundTargetpos = new Vector3(backgroundTargetXpos, backgrounds[i].transform.position.y, backgrounds[i].position.z);
                // The target is rebuilt from the current position each frame, so a layer moves
                // only distance times smoothing*deltaTime per frame: 1.5 at smoothing 1 and 60 fps
                // gives 0.025.
                backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetpos, smoothing * Time.deltaTime);
            }

            camPreviousPos = mainCamera.position;
        }

        if (parallexType == ParallexType.verticalPlayerFallingTime)
        {
            for (int i = 0; i < backgrounds.Length; i++)
            {
                float distance = (playerPreviousPos.x - playerTransform.position.x) * backgroundsZpos[i];
                // Here the player's x drives the layers and the offset is halved.
                backgroundTargetXpos = backgrounds[i].position.x + distance / 2f;
                Vector3 backgroundTargetpos = new Vector3(backgroundTargetXpos, backgrounds[i].transform.position.y, backgrounds[i].position.z);
                backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetpos, smoothing * Time.deltaTime);
            }

            playerPreviousPos = playerTransform.position;
        }
    }

    private void GetInitialPositions()
    {
        camPreviousPos = mainCamera.position;
        playerPreviousPos = playerTransform.position;

        for (int i = 0; i < backgrounds.Length; i++)
        {
            backgroundsZpos[i] = backgrounds[i].position.z * -1;
        }
    }

    public void SetBackgroundsLocalPosition()
    {
        for (int i = 0; i < backgrounds.Length; i++)
        {
            Vector3 backgroundLocalPos = new Vector3(backgroundsInitialXpos[i], backgrounds[i].localPosition.y, backgrounds[i].localPosition.z);
            // Only x is restored; y and z keep their current values, and the re-baseline that
            // follows keeps the jump from counting as movement.
            backgrounds[i].localPosition = backgroundLocalPos;
        }
        GetInitialPositions();
    }

    public void SetHorizontalParallex()
    {
        parallexType = ParallexType.horizontalPlayerRunTime;
    }

    public void SetVerticalParallex()
    {
        parallexType = ParallexType.verticalPlayerFallingTime;
    }

    public void SetPrallexTypeNone()
    {
        parallexType = ParallexType.none;
    }
}
