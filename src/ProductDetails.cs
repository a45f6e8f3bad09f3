/*
 * Unity component that stores a product's data in public serialized fields and runs no logic of
 * its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProductDetails : MonoBehaviour
{
    public int ID;

    public int price;

    public int XP;

    public bool isPreparedItem;

    public int[] ingredientsContains;

    public List<Sprite> ingredientsSprite;

    private void Start()
    {
    }
}
