/*
 * Pairs a sprite with a name; Game adds these to its per-city lists while extracting sprites from
 * a loaded bundle.
 */
using UnityEngine;

public class SpriteAsset{
	private string spriteName;
	private Sprite spriteImage;

	public SpriteAsset(string spriteName, Sprite sprite){
		this.spriteName = spriteName;
		this.spriteImage = sprite;
	}

	public string SpriteName {
		get { return spriteName; }
		set { spriteName = value; }
	}

	public Sprite SpriteImage { 
		get { return spriteImage; }
		set { spriteImage = value; }
	}
}
