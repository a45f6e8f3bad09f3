using UnityEngine;

/// <summary>
/// The object a kitchen enlarged under a dragged item (a plate, or a customer when isScaleCustomer
/// is set), with the uniform scale it is put back to on release.
/// </summary>
[System.Serializable]
public class ScaledObject
{
	public Transform objTransform;
	public float originalScale;
	public bool isScaleCustomer;
}
