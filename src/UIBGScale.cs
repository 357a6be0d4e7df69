/*
 * Scales a background sprite so its width fills the orthographic camera's view. The same factor
 * goes on x and y, so the sprite keeps its aspect. It rescales on Start, on landscape orientation
 * events from DeviceChange, and each time the sprite is swapped between the main and loading
 * backgrounds. instance holds the last copy whose Awake ran.
 */
using UnityEngine;

public class UIBGScale : MonoBehaviour {
  public static UIBGScale instance;
  public Transform rootObject;
  public Camera cam;
  public SpriteRenderer spriteImage;
  private float width;
  private float height;
  public Sprite MainBG;
  public Sprite LoadingBG;

  void Awake(){
    instance=this;
  }
  void Start () {
    Resize ();
	}

  void OnEnable ()
  {
    DeviceChange.OnOrientationChange += OnOrientationChange;
  }

  void OnDisable ()
  {
    DeviceChange.OnOrientationChange -= OnOrientationChange;
  }

  private void OnOrientationChange (DeviceOrientation orientation)
  {

    if (orientation == DeviceOrientation.LandscapeLeft) {
      Resize ();
    } else if (orientation == DeviceOrientation.LandscapeRight) {
      Resize ();
    }
  }
  void Resize()
  {
    width = spriteImage.sprite.bounds.size.x;
    height = spriteImage.sprite.bounds.size.y;

    float worldScreenHeight = cam.orthographicSize * 2;
    // Example: orthographicSize 5 gives a view 10 units tall. On a 1920x1080 screen the view is
    // then 10 / 1080 * 1920 ≈ 17.78 units wide, so a sprite 8.89 units wide gets scale 2.
    float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
    Vector3 xWidth = new Vector3 (0.79f, 0.79f, 1f);
    xWidth.x = worldScreenWidth / width;
    xWidth.y = xWidth.x;
    rootObject.localScale = new Vector3 (xWidth.x, xWidth.x, 1);
  }

  public void SetMainBG(){
    spriteImage.sprite=MainBG;
    Resize ();
  }
  public void SetLoadingBG(){
    spriteImage.sprite=LoadingBG;
    Resize ();
  }
}
