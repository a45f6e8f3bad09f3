/*
 * Tags a UI Image or a SpriteRenderer with the sprite name that Game uses to swap in the matching
 * sprite from a bundle.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteBundle : MonoBehaviour {

	public string spriteName;

	public void OnGetSpriteName(){
		string getSpriteName = null;
		// A SpriteRenderer takes priority over an Image. With neither component present,
		// spriteName keeps its previous value.
		if (GetComponent<SpriteRenderer> ()) {
			getSpriteName = GetComponent<SpriteRenderer> ().sprite.name;
		} else if (GetComponent<Image> ()) {
			getSpriteName = GetComponent<Image> ().sprite.name;
		}
		if (getSpriteName != null) {
			spriteName = getSpriteName;
		}
	}

	public void OnClearSpriteName(){
		spriteName = string.Empty;
	}
}
