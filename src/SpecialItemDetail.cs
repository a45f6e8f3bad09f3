/*
 * Holds one customer's special-item order: customer ID, item ID, customer number, spawn and
 * waiting times, and whether the order was placed, served or timed out. The constructor sets all
 * eight values, and each is exposed as a read-write property over a private field with no checks,
 * so any value, including negative times or conflicting flags, is stored exactly as given.
 */
using UnityEngine;

public class SpecialItemDetail
{
    private int customerId;
    private int itemId;
    private int customerNumber;
    private float spawnTime;
    private bool isOrdered;
    private float waitingTime;
    private bool isServed;
    private bool isTimeOver;

    /// <summary>
    /// Each argument is copied to the field of the same name. Nothing ties the flags together, so
    /// isServed and isTimeOver can both be true.
    /// </summary>
    public SpecialItemDetail(int customerId, int itemId, int customerNumber, float spawnTime, bool isOrdered, float waitingTime, bool isServed, bool isTimeOver)
    {
        this.customerId = customerId;
        this.itemId = itemId;
        this.customerNumber = customerNumber;
        this.spawnTime = spawnTime;
        this.isOrdered = isOrdered;
        this.waitingTime = waitingTime;
        this.isServed = isServed;
        this.isTimeOver = isTimeOver;
    }

    public int CustomerId
    {
        get { return customerId; }
        set { customerId = value; }
    }

    public int ItemId
    {
        get { return itemId; }
        set { itemId = value; }
    }

    public int CustomerNumber
    {
        get { return customerNumber; }
        set { customerNumber = value; }
    }

    public float SpawnTime
    {
        get { return spawnTime; }
        set { spawnTime = value; }
    }

    public bool IsOrdered
    {
        get { return isOrdered; }
        set { isOrdered = value; }
    }

    public float WaitingTime
    {
        get { return waitingTime; }
        set { waitingTime = value; }
    }

    public bool IsServed
    {
        get { return isServed; }
        set { isServed = value; }
    }

    public bool IsTimeOver
    {
        get { return isTimeOver; }
        set { isTimeOver = value; }
    }
}
