using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loops a looping UI effect forever. It either pulses targetObject's x and y scale between
/// scaleDownTo.x and scaleUpTo.x, or toggles the object on and off every enableDisableTime seconds.
/// Each coroutine starts its partner when it finishes.
/// </summary>
public class ButtonAnimator : MonoBehaviour {
	public AnimationType animationType;
	public Transform targetObject;
	public Vector3 scaleUpTo;
	public float scaleFactor;
	public Vector3 scaleDownTo;
	public float enableDisableTime;

	void Start(){
		// ScaleSize starts by shrinking; every other type starts by hiding the target.
		if (animationType == AnimationType.ScaleSize) 
		{
			StartCoroutine (ScaleDownObject ());
		} else {
			StartCoroutine(EnableDisableObject(false));
		}
	}

	IEnumerator EnableDisableObject(bool isEnable){
		yield return new WaitForSeconds (enableDisableTime);
		targetObject.gameObject.SetActive (isEnable);
		StartCoroutine(EnableDisableObject(!isEnable));
	}

	IEnumerator ScaleUpObject() {
		// Only the x component is tested and z is left untouched. With scaleFactor 0.5 at 60 fps,
		// x and y change by about 0.0083 each frame.
		while (targetObject.localScale.x <= scaleUpTo.x) {
			targetObject.localScale = new Vector3 (targetObject.localScale.x + scaleFactor * Time.deltaTime, 
				targetObject.localScale.y + scaleFactor * Time.deltaTime, 
				targetObject.localScale.z);
			yield return new WaitForEndOfFrame ();
		}
		// Starting the opposite coroutine keeps the pulse running for as long as this component is
		// active.
		StartCoroutine (ScaleDownObject ());
	}

	IEnumerator ScaleDownObject() {
		while (targetObject.localScale.x >= scaleDownTo.x) {
			targetObject.localScale = new Vector3 (targetObject.localScale.x - scaleFactor * Time.deltaTime, 
				targetObject.localScale.y - scaleFactor * Time.deltaTime, 
				targetObject.localScale.z);
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (ScaleUpObject ());
	}
}
