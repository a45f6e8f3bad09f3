using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friends' pictures and names shown on a map screen.
/// </summary>
[System.Serializable]
public class FbFriendUI
{
	public GameObject picParent;
	public RawImage[] profilePics;
	public Text[] name;
}
