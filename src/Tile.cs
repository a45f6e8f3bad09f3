using System.Collections;
using UnityEngine;

/// <summary>
/// One cell of a slot-machine reel. Slot i of a reel sits at (i - 2) cell heights, as
/// SlotMachine.InitArena places the cells; Line moves the cells one slot down per roll.
/// </summary>
public class Tile : MonoBehaviour
{
	public int idx;
	public float height;
	public SlotMachine slotMachine;
	public Line lineScript;
	// Symbol sprites by cell index (1C, 2C, 3C, 1G, 2G, 3G).
	public Sprite[] tileSprites;

	// Seconds for one step; Line rolls every 0.1 s.
	const float stepTime = 0.1f;
	Coroutine tween;

	public void SetTileType (int index)
	{
		if (tileSprites != null && index < tileSprites.Length && GetComponent<SpriteRenderer> () != null) {
			GetComponent<SpriteRenderer> ().sprite = tileSprites [index];
		}
	}

	public void MoveTo (int slot)
	{
		StopTween ();
		transform.localPosition = SlotPosition (slot);
	}

	/// <summary>
	/// Slides to the slot in one step time, at an even pace while rolling (isLinear) and slowing
	/// into place on the last step.
	/// </summary>
	public void TweenMoveTo (int slot, bool isLinear)
	{
		StopTween ();
		tween = StartCoroutine (Slide (SlotPosition (slot), isLinear));
	}

	Vector3 SlotPosition (int slot)
	{
		return new Vector3 (transform.localPosition.x, (slot - 2) * height, transform.localPosition.z);
	}

	void StopTween ()
	{
		if (tween != null) {
			StopCoroutine (tween);
			tween = null;
		}
	}

	IEnumerator Slide (Vector3 target, bool isLinear)
	{
		Vector3 start = transform.localPosition;
		float t = 0f;
		while (t < 1f) {
			t = Mathf.Min (1f, t + Time.deltaTime / stepTime);
			float k = isLinear ? t : 1f - (1f - t) * (1f - t);
			transform.localPosition = start + (target - start) * k;
			yield return null;
		}
		tween = null;
	}
}
