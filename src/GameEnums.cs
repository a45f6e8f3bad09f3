/// <summary>
/// Shared enumerations for animation style, city, combo, drop, input and language choices; each
/// value's number follows its declaration order from zero.
/// </summary>
public enum AnimationType
{
    ScaleSize,
    EnableDisable
}

/// <summary>
/// The twelve values CITY0 to CITY11 map to 0 to 11, so NOWHERE sits at 12.
/// </summary>
public enum CityStateID
{
    CITY0,
    CITY1,
    CITY2,
    CITY3,
    CITY4,
    CITY5,
    CITY6,
    CITY7,
    CITY8,
    CITY9,
    CITY10,
    CITY11,
    NOWHERE
}

public enum ComboType
{
    NoCombo,
    SingleCoinChain,
    DoubleCoinChain,
    TripleCoinChain,
    SingleGemChain,
    DoubleGemChain,
    TripleGemChain,
    Default
}

public enum DropType
{
    EASYDROP,
    ZERODROP,
    DEFAULTDROP
}

public enum InputType
{
    None,
    SelectAndPut
}

public enum Languages
{
    ENGLISH,
    CHINESE,
    GERMAN,
    SPANISH,
    FRENCH,
    INDONESIAN,
    ITALIAN,
    JAPANESE,
    KOREAN,
    PORTUGUESE,
    RUSSIAN
}
