using UnityEngine;

/// <summary>
/// The dispenser cup sprites of one drink upgrade level, in filling order: the first is the empty
/// cup, the last the full one. spriteName[j] names sprites[j] in the city's asset bundle.
/// </summary>
[System.Serializable]
public class BeverageSprites
{
	public Sprite[] sprites;
	public string[] spriteName;
}
