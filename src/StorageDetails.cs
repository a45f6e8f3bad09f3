/*
 * A storage slot with an ID, empty and unlocked flags, and a sprite renderer that Start replaces
 * with the one on the first child.
 */
using UnityEngine;

public class StorageDetails : MonoBehaviour
{
    public int ID;

    public SpriteRenderer spriteRenderer;

    private bool isEmpty;
    private bool isUnlocked;

    private void Start()
    {
        spriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public bool IsEmpty
    {
        get { return isEmpty; }
        set { isEmpty = value; }
    }

    public bool IsUnlocked
    {
        get { return isUnlocked; }
        set { isUnlocked = value; }
    }
}
