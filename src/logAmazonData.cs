/// <summary>
/// Holds an event name and twenty-five double parameters; the constructor copies each argument
/// param_N into param_N_double for N from 1 to 25. Doubles are copied by value, so the record does
/// not change when the caller's variables do. Unlike LoggedFBData, this type has no Serializable
/// attribute.
/// </summary>
public class logAmazonData {
    public string eventName;
    /// <summary>
    /// A double field defaults to 0, but the constructor sets all twenty-five, so nothing
    /// distinguishes a passed 0 from an unused slot.
    /// </summary>
    public double param_1_double;
    public double param_2_double;
    public double param_3_double;
    public double param_4_double;
    public double param_5_double;
    public double param_6_double;
    public double param_7_double;
    public double param_8_double;
    public double param_9_double;
    public double param_10_double;
    public double param_11_double;
    public double param_12_double;
    public double param_13_double;
    public double param_14_double;
    public double param_15_double;
    public double param_16_double;
    public double param_17_double;
    public double param_18_double;
    public double param_19_double;
    public double param_20_double;
    public double param_21_double;
    public double param_22_double;
    public double param_23_double;
    public double param_24_double;
    public double param_25_double;

    /// <summary>
    /// Every parameter is required, so each call lists twenty-five values in order.
    /// </summary>
    public logAmazonData(string eventName, double param_1, double param_2, double param_3,
                         double param_4, double param_5, double param_6, double param_7,
                         double param_8, double param_9, double param_10, double param_11,
                         double param_12, double param_13, double param_14, double param_15,
                         double param_16, double param_17, double param_18, double param_19,
                         double param_20, double param_21, double param_22, double param_23,
                         double param_24, double param_25)
    {
        // The event name is stored without any check, null included.
        this.eventName = eventName;
        // Constructor parameters lack the _double suffix, so each parameter is paired with its
        // field by number alone.
        this.param_1_double = param_1;
        this.param_2_double = param_2;
        this.param_3_double = param_3;
        this.param_4_double = param_4;
        this.param_5_double = param_5;
        this.param_6_double = param_6;
        this.param_7_double = param_7;
        this.param_8_double = param_8;
        this.param_9_double = param_9;
        this.param_10_double = param_10;
        this.param_11_double = param_11;
        this.param_12_double = param_12;
        this.param_13_double = param_13;
        this.param_14_double = param_14;
        this.param_15_double = param_15;
        this.param_16_double = param_16;
        this.param_17_double = param_17;
        this.param_18_double = param_18;
        this.param_19_double = param_19;
        this.param_20_double = param_20;
        this.param_21_double = param_21;
        this.param_22_double = param_22;
        this.param_23_double = param_23;
        this.param_24_double = param_24;
        this.param_25_double = param_25;
    }
}
