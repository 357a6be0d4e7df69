/*
 * Each click on this UI element fires the Animator trigger named in tapAnimationName, using the
 * Animator cached in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIAnimate : MonoBehaviour,IPointerClickHandler
{
  public string tapAnimationName;
  public string hoverAnimationName;
  Animator thisAnimator;
  // Use this for initialization
  void Start () {
    thisAnimator=GetComponent<Animator>();
  }

  public void OnPointerClick(PointerEventData eventData)
  {
      thisAnimator.SetTrigger(tapAnimationName);
  }
}
