/// <summary>
/// Bundles an event name with twenty-five string-array parameter slots, and the constructor stores
/// each argument in the field of the same number. The arrays are kept by reference, so later
/// changes to a passed array show in the record. [System.Serializable] lets Unity serialize the
/// public fields.
/// </summary>
[System.Serializable]
public class LoggedFBData
{
    public string eventName;
    /// <summary>
    /// Each slot may hold any number of strings, or null; nothing in the class ties a slot number
    /// to a meaning.
    /// </summary>
    public string[] param_1;
    public string[] param_2;
    public string[] param_3;
    public string[] param_4;
    public string[] param_5;
    public string[] param_6;
    public string[] param_7;
    public string[] param_8;
    public string[] param_9;
    public string[] param_10;
    public string[] param_11;
    public string[] param_12;
    public string[] param_13;
    public string[] param_14;
    public string[] param_15;
    public string[] param_16;
    public string[] param_17;
    public string[] param_18;
    public string[] param_19;
    public string[] param_20;
    public string[] param_21;
    public string[] param_22;
    public string[] param_23;
    public string[] param_24;
    public string[] param_25;

    /// <summary>
    /// No parameter is optional, so every call lists all twenty-five arrays in order.
    /// </summary>
    public LoggedFBData(string eventName, string[] param_1, string[] param_2, string[] param_3,
                        string[] param_4, string[] param_5, string[] param_6, string[] param_7,
                        string[] param_8, string[] param_9, string[] param_10, string[] param_11,
                        string[] param_12, string[] param_13, string[] param_14, string[] param_15,
                        string[] param_16, string[] param_17, string[] param_18, string[] param_19,
                        string[] param_20, string[] param_21, string[] param_22, string[] param_23,
                        string[] param_24, string[] param_25)
    {
        // Stored as given, and a null event name is accepted without a check.
        this.eventName = eventName;
        this.param_1 = param_1;
        this.param_2 = param_2;
        this.param_3 = param_3;
        this.param_4 = param_4;
        this.param_5 = param_5;
        this.param_6 = param_6;
        this.param_7 = param_7;
        this.param_8 = param_8;
        this.param_9 = param_9;
        this.param_10 = param_10;
        this.param_11 = param_11;
        this.param_12 = param_12;
        this.param_13 = param_13;
        this.param_14 = param_14;
        this.param_15 = param_15;
        this.param_16 = param_16;
        this.param_17 = param_17;
        this.param_18 = param_18;
        this.param_19 = param_19;
        this.param_20 = param_20;
        this.param_21 = param_21;
        this.param_22 = param_22;
        this.param_23 = param_23;
        this.param_24 = param_24;
        this.param_25 = param_25;
    }
}
