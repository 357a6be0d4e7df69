/*
 * Moves the orthographic game camera each frame according to a movement state set from outside,
 * and eases its orthographic size toward a zoom-in or zoom-out target. At Start, handleCameraZoom
 * reads the screen's height-to-width ratio and picks the zoom-out size, the vertical offset, and
 * the scale and position of the UI background and story panel. It then places the camera and a
 * landing trigger from those values. LateUpdate reads the player and the pooling manager each
 * frame; while the player object is inactive, it returns the camera to a fixed start position
 * instead of following. Other code switches behaviour through SetMovementState and SetZoomState.
 */
using UnityEngine;

public class meCameraController : MonoBehaviour
{
    /// <summary>
    /// Only the first Awake claims this, but the public setter can overwrite it at any time.
    /// </summary>
    public static meCameraController _instance = null;
    public static meCameraController Instance
    {
        set { _instance = value; }
        get { return _instance; }
    }

    public enum ZoomState
    {
        None = 0,
        In,
        Out
    }

    Camera mainCam;

    /// <summary>
    /// Orthographic size targets for ZoomState.In and Out; _zoomOut is public and is rewritten by
    /// handleCameraZoom for each screen ratio.
    /// </summary>
    [SerializeField] float _zoomIn;
    public float _zoomOut;
    [SerializeField] float _normalZoom;
    /// <summary>
    /// Largest distance, in world units, of the random horizontal jitter in the Shake state, to
    /// either side.
    /// </summary>
    [SerializeField] float _shakeRange;

    public MovementState _currentMovementState = MovementState.Horizontal;
    [SerializeField] ZoomState _currentZoomState = ZoomState.In;

    /// <summary>
    /// Each speed is multiplied by Time.deltaTime to give the Lerp fraction in LateUpdate; a
    /// product of 1 or more makes Lerp snap straight to the target.
    /// </summary>
    public float _speed = 1.0f;
    public float _verticalHorizontalSpeed = 1.0f;
    public float _parachuteLandingSpeed = 1.0f;
    public float _zoomSpeed = 1.0f;

    [SerializeField] mePlayer player;
    public GameObject mainCamera, cameraFollowPoint, parachusteLandingCheckTrigger;
    public Transform playerObject;
    public GameObject groundBase;
    public float _xOffset;
    public float _yOffset;
    /// <summary>
    /// Overwritten in Start with fixed coordinates, so a value set here in the inspector is not
    /// used.
    /// </summary>
    public Vector3 cameraInitPos = Vector3.zero;

    int screenWidth, screenHeight;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
    void Start()
    {
        mainCam = GetComponent<Camera>();
        cameraInitPos = new Vector3(-15.2f, 9.5f, -10f);
        handleCameraZoom();

    }

    public void showStory()
    {
        // Stores a flag in PlayerPrefs that persists across sessions; the method itself does not
        // show anything.
        PlayerPrefs.SetInt("storyPlay", 1);
    }
    public void handleCameraZoom()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // The ratio is height over width, so portrait screens give values above 1, and a landscape
        // screen gives a value below 1 and lands in the final else branch.
        float getdeviceResolution = (float)screenHeight / (float)screenWidth;
        // The rounded value decides the band. Example: 2340 by 1080 gives 2.1666, rounded to 2.17,
        // which falls in the 2.05 to 2.5 band and sets _zoomOut to 12.2 and _yOffset to 10.4; 1920
        // by 1080 gives 1.78, which falls in the 1.77 to 1.9 band.
        float getDeciamlResolution = (float)System.Math.Round(getdeviceResolution, 2);
        // The bands leave gaps, such as 1.4 up to 1.5. A ratio in a gap gets the final else
        // values, which match this first band's zoom and offset but scale the background and story
        // panel larger.
        if (getDeciamlResolution >= 1.33f && getDeciamlResolution < 1.4f)
        {
            _zoomOut = 7.5f;
            _yOffset = 5.3f;
            // Places the camera at once, at the player's x and the band's height, before
            // LateUpdate starts easing it.
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(0.75f, 0.75f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(1.5f, 1.5f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -7.7f, 1.9f);
        }
        else if (getDeciamlResolution >= 1.5f && getDeciamlResolution < 1.59f)
        {
            _zoomOut = 8.4f;
            _yOffset = 6.3f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(0.85f, 0.85f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(1.65f, 1.65f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -8.5f, 1.9f);
        }
        else if (getDeciamlResolution >= 1.6f && getDeciamlResolution < 1.69f)
        {
            _zoomOut = 9.0f;
            _yOffset = 6.75f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(0.89f, 0.89f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(1.83f, 1.83f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -9.42f, 1.9f);
        }
        else if (getDeciamlResolution >= 1.7f && getdeviceResolution < 1.72f)
        {
            _zoomOut = 9.5f;
            _yOffset = 7.3f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(1.01f, 1.01f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(1.95f, 1.95f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -10.0f, 1.9f);
        }
        else if (getDeciamlResolution >= 1.77f && getDeciamlResolution < 1.9f)
        {
            _zoomOut = 10.0f;
            _yOffset = 7.8f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(1.01f, 1.01f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(1.9f, 1.9f, 1.8f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -9.65f, 1.9f);
        }
        else if (getDeciamlResolution >= 2.0f && getDeciamlResolution < 2.02f)
        {
            _zoomOut = 11.5f;
            _yOffset = 9.4f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(1.15f, 1.15f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(2.0f, 2.0f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -10.3f, 1.9f);
        }
        else if (getDeciamlResolution >= 2.05f && getDeciamlResolution < 2.5f)
        {
            _zoomOut = 12.2f;
            _yOffset = 10.4f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(1.22f, 1.22f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(2.05f, 2.05f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -10.3f, 1.9f);
        }
        else
        {
            _zoomOut = 7.5f;
            _yOffset = 5.3f;
            setResolutionValue(_yOffset);
            UIRoot.root.backGround.GetComponent<Transform>().localScale = new Vector3(1.5f, 1.5f, 1.0f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localScale = new Vector3(2.0f, 2.0f, 1.9f);
            UIRoot.root.splashScreen.storyPanel.GetComponent<Transform>().localPosition = new Vector3(-0.15f, -10.3f, 1.9f);
        }

        // Uses the orthographic size the camera has at this moment, not _zoomOut, which is only
        // reached later through the easing in LateUpdate. Orthographic size is half the view
        // height, so a size of 10 gives a local y of -9.5.
        parachusteLandingCheckTrigger.transform.localPosition = new Vector3(1.5f, -(mainCamera.GetComponent<Camera>().orthographicSize - 0.5f), 0.0f);
    }
    public void setResolutionValue(float _yOffsetValue)
    {
        // Snaps the camera to the player's x and the given height, fixing z at -10 as ResetCamera
        // also does.
        gameObject.GetComponent<Transform>().position = new Vector3(player.transform.position.x, _yOffsetValue, -10f);
    }
    private void LateUpdate()
    {
        // The player's x is a fallback; each active state below sets both coordinates before
        // writing the position.
        float xPos = player.transform.position.x;
        float yPos = 0.0f;
        // Tests the game manager's player object, while the follow maths below reads the
        // serialized player field. While that object is inactive, the camera is reset every frame.
        if (meGameManager.instance.player.transform.gameObject.activeSelf)
        {
            switch (_currentMovementState)
            {
                case MovementState.Verticle:
                    // Eases x toward the next building's position from the chunk controller and y
                    // toward the player. With _speed at 1 and 60 frames per second, each frame
                    // covers about one sixtieth of the remaining gap, so the motion slows as it
                    // closes in.
                    xPos = Mathf.Lerp(transform.position.x, meObjectsPoolingManager.instance.pcgChunkController.nextBuildingXpos, Time.deltaTime * _speed);
                    yPos = Mathf.Lerp(transform.position.y, player.transform.position.y, Time.deltaTime * _speed);

                    transform.position = new Vector3(xPos, yPos, transform.position.z);
                    break;
                case MovementState.Horizontal:
                    // Horizontal locks x rigidly to the player plus _xOffset, with no easing, and
                    // keeps the current height.
                    xPos = player.transform.position.x + _xOffset;
                    yPos = transform.position.y;

                    transform.position = new Vector3(xPos, yPos, transform.position.z);

                    break;
                case MovementState.Shake:
                    // Centres x on the ground floor and adds a fresh random offset between
                    // -_shakeRange and _shakeRange every frame, while y eases toward the player's
                    // height plus _yOffset.
                    xPos = meObjectsPoolingManager.instance.groundFloor.transform.position.x + Random.Range(-(_shakeRange), _shakeRange);
                    yPos = Mathf.Lerp(transform.position.y, player.transform.position.y + _yOffset, Time.deltaTime * _speed);

                    transform.position = new Vector3(xPos, yPos, transform.position.z);
                    break;

                case MovementState.VerticleHorizontal:
                    // Follows the player on both axes at its own speed, independent of _speed.
                    xPos = Mathf.Lerp(transform.position.x, player.transform.position.x, Time.deltaTime * _verticalHorizontalSpeed);
                    yPos = Mathf.Lerp(transform.position.y, player.transform.position.y, Time.deltaTime * _verticalHorizontalSpeed);

                    transform.position = new Vector3(xPos, yPos, transform.position.z);
                    break;
                case MovementState.Static:
                    // Static eases x toward the ground floor and leaves the height unchanged.
                    xPos = Mathf.Lerp(transform.position.x, meObjectsPoolingManager.instance.groundFloor.transform.position.x, Time.deltaTime * _speed);
                    yPos = transform.position.y;

                    transform.position = new Vector3(xPos, yPos, transform.position.z);

                    break;

                case MovementState.VerticleWithParachute:

                    // Parachute descent freezes x and eases only y, at _parachuteLandingSpeed.
                    xPos = transform.position.x;
                    yPos = Mathf.Lerp(transform.position.y, player.transform.position.y, Time.deltaTime * _parachuteLandingSpeed);

                    transform.position = new Vector3(xPos, yPos, transform.position.z);
                    break;

                // parachuteLand leaves the camera where it is.
                case MovementState.parachuteLand:
                    break;
                default:
                    break;

            }
        }
        else
        {
            ResetCamera();
        }
        // Zoom easing runs even while the player is inactive; ZoomState.None leaves the size
        // untouched.
        switch (_currentZoomState)
        {

            case ZoomState.In:
                mainCam.orthographicSize = Mathf.Lerp(mainCam.orthographicSize, _zoomIn, Time.deltaTime * _zoomSpeed);
                break;

            case ZoomState.Out:
                mainCam.orthographicSize = Mathf.Lerp(mainCam.orthographicSize, _zoomOut, Time.deltaTime * _zoomSpeed);
                break;

            default:
                break;

        }
    }
    public void ClampCamera()
    {
        // Looks up the object by tag on every call; if no object carries the Base tag, the lookup
        // returns null and the next line throws.
        groundBase = GameObject.FindGameObjectWithTag("Base");
        float cameraY = Mathf.Clamp(groundBase.transform.localPosition.y, 15.4f, (groundBase.transform.localPosition.y) - 1);
        transform.position = new Vector3(transform.position.x, cameraY, transform.position.z);
    }
    public void ResetCamera()
    {
        // Called every frame from LateUpdate while the player is inactive, so the camera stays at
        // cameraInitPos until the player object is active again. The background is then placed at
        // the x and y of UIRoot's mainCamera reference, with z at 0.
        transform.position = new Vector3(cameraInitPos.x, cameraInitPos.y, -10f);
        UIRoot.root.backGround.transform.position = new Vector3(UIRoot.root.mainCamera.transform.position.x, UIRoot.root.mainCamera.transform.position.y,0);
    }
    public void SetOffset()
    {
    }

    public void ShakeCamera()
    {

    }
    /// <summary>
    /// Takes effect on the next LateUpdate; no easing state is stored, so a new state continues
    /// from the current position.
    /// </summary>
    public void SetMovementState(MovementState state_)
    {
        _currentMovementState = state_;
    }

    public void SetZoomState(ZoomState zoomState_)
    {
        _currentZoomState = zoomState_;
    }

    public MovementState GetMovementState()
    {
        return _currentMovementState;
    }

    public ZoomState GetZoomState()
    {
        return _currentZoomState;
    }
}
