/*
 * Serializable container of parallel arrays: parent transforms, images, positions, sizes, sprites
 * and sprite names.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class ItemUnlockDetails{
	public Transform[] itemUnlockParent;
	public Image[] itemUnlockImage;
	/// <summary>
	/// Starts with six zeroed entries, as does the size array.
	/// </summary>
	public Vector2[] itemUnlockImageXYPos = new Vector2[6];
	public Vector2[] itemUnlockImageHeightWidth= new Vector2[6];
	public Sprite[] itemSprites;
	public string[] itemSpritesName;
}
