/*
 * Scales a button toward maxScale while it is pressed and toward minScale when it is released, and
 * can play a one-shot pop from popCurve. Each pointer handler stops the opposite scale routine
 * before starting its own. Both routines share refVelocity, so a reversal continues from the
 * current speed. When an interactable button is released, onClickEvents fires 0.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class UIButtonAnimation : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public Vector3 minScale = Vector3.one;
	public Vector3 maxScale = Vector3.one;

	public float transitionTime = 0.2f;
	private Vector3 refVelocity;

	public AnimationCurve popCurve;
	public float curveSpeed = 5f;

	private Coroutine scaleUpRoutine, scaleDownRoutine, popRoutine;

	public UnityEvent onClickEvents;

    void OnDisable() {
		if(scaleDownRoutine != null)
		{
			StopCoroutine(scaleDownRoutine);
		}

		if(scaleUpRoutine != null)
		{ 
			StopCoroutine(scaleUpRoutine);
		}
    }

	/// <summary>
	/// popRoutine is never set back to null, so after the first pop every later call takes the
	/// second branch.
	/// </summary>
	public void PopOut()
	{
		// A pop still running is stopped before the next one starts; an inactive object starts none.
		if(popRoutine == null && gameObject.activeSelf)
		{
			popRoutine = StartCoroutine(OnPop());
		}
		else if(gameObject.activeSelf)
		{
			if(popRoutine != null)
				StopCoroutine(popRoutine);
			
			popRoutine = StartCoroutine(OnPop());
		}
	}

	void InvokeFunction()
	{
		onClickEvents.Invoke();
	}

    public void OnPointerDown(PointerEventData eventData)
	{
		if(scaleDownRoutine != null)
		{
			StopCoroutine(scaleDownRoutine);
		}

		if(GetComponent<Button>().interactable == true)
		{ 
			scaleUpRoutine = StartCoroutine(OnScaleUp());
		}
	}

    public void OnPointerUp(PointerEventData eventData)
	{
		if(scaleUpRoutine != null)
		{
			StopCoroutine(scaleUpRoutine);
		}

		if(GetComponent<Button>().interactable == true)
		{ 
			scaleDownRoutine = StartCoroutine(OnScaleDown());

			if(onClickEvents.GetPersistentEventCount() > 0)
			{
				// Only listeners assigned in the Inspector are counted here. Invoke finds
				// InvokeFunction by name, so renaming that method silently drops the callback.
				Invoke("InvokeFunction", 0.2f);
			}
		}
	}

	IEnumerator OnScaleUp()
	{
		while(true)
		{
			// The smooth time scales with frame time: transitionTime 0.2 gives 0.2 at 60 fps (0.2
			// × 60 × 1/60) and 0.4 at 30 fps. The loop runs until a pointer handler or OnDisable
			// stops it.
			transform.localScale = Vector3.SmoothDamp(transform.localScale, maxScale, ref refVelocity, (transitionTime * 60 * Time.deltaTime));

			yield return null;
		}
	}

	IEnumerator OnScaleDown()
	{
		while(true)
		{
			transform.localScale = Vector3.SmoothDamp(transform.localScale, minScale, ref refVelocity, (transitionTime * 60 * Time.deltaTime));

			yield return null;
		}
	}

	IEnumerator OnPop()
	{
		float timer = 0f;

		// With curveSpeed 5 the timer passes 1 after about 0.2 seconds. x and y follow the curve
		// while z stays at 1.
		while(timer <= 1.0)
		{
			transform.localScale = new Vector3(popCurve.Evaluate(timer), popCurve.Evaluate(timer), 1f);

			timer += curveSpeed * Time.deltaTime;

			yield return null;
		}
	}
}
