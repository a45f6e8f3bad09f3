/*
 * Each time the object is enabled, it stacks the active ones among its first eight children,
 * starting from a base height that grows with how many are active.
 */
using UnityEngine;

public class ArrangeSandwichItems : MonoBehaviour {


	float newY;
	float newX;
	void OnEnable()
	{
		newY = 0;
		int count = 0;
		// GetChild throws if fewer than eight children exist.
		for(int i = 7; i  >= 0 ; i--)
		{
			if(gameObject.transform.GetChild(i).gameObject.activeInHierarchy)
			{
				count++;
			}
		}
		newY = count * SandwichKitchenManager.instance.sandwich_Item_CountOffSet;
		for (int i = 7; i  >= 0 ; i--)
		{
			if(gameObject.transform.GetChild(i).gameObject.activeInHierarchy)
			{
				newX = 0;
				// The Y position builds up, so each child's Y includes the offsets of every active
				// child with a higher index.
				newY += SandwichKitchenManager.instance.sandwich_Item_OffsetForY[i];
				if(i == 4)
				{
					gameObject.transform.GetChild(i).transform.localPosition = new Vector3(newX + 0.06f, newY, 0); 
				}
				else
				{
					gameObject.transform.GetChild(i).transform.localPosition = new Vector3(newX, newY, 0); 
				}
			}
		}
			
	}
}
