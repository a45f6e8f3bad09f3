using UnityEngine;

/// <summary>
/// Where the layers of a sandwich sit on its plate; ProductManager puts the bread at layer1[0].
/// </summary>
[System.Serializable]
public class SandwichItemPosition
{
	public Transform[] layer1;
}
