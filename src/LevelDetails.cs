/*
 * Serializable grouping of star objects, a truck object and its sprite.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelDetails{
	public GameObject disabledStars;
	public GameObject truckObj;
	public GameObject[] starsAchieved;
	public Sprite truckImage;
}
