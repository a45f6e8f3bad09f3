/*
 * Holds one plate's ID and its empty and unlocked flags; ResetPlate marks it empty again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlateDetails : MonoBehaviour {

	public int ID;
	public bool isEmpty;
	public bool isUnlocked;

	// Use this for initialization
	void Start () {
		
	}

	public void ResetPlate () {
		isEmpty = true;
	}
}
