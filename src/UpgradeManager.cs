/*
 * Serializable holder classes set in the Unity inspector. They pair appetizer and fryer sprites
 * with their sprite names and hold the light transforms of an appetizer appliance.
 */
using System;
using MiniJSON;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AppetizerUpgrade {
	public Sprite[] sprite;
	public string spriteName;
	public Sprite[] spriteRaw;
}

[Serializable]
public class FryerImages {
	public Sprite fryerIdle;
	public string fryerIdleSpriteName;
	public Sprite fryerFrying;
	public string fryerFryingSpriteName;
}

[Serializable]
public class AppetizerApplianceLightPos {
	public Transform redLight;
	public Transform greenLight;
}
