/// <summary>
/// Enums for coin purchases, map difficulty and destroying an object versus turning it off.
/// </summary>
public enum typeBuyGcoin
{
    buyFree,
    restore,
    buyItemGcoin1,
    buyItemGcoin2,
    buyNoAds,
    buyItemGcoin4,
    buyItemGcoin5,
    buyItemGcoin6,
    buyItemGcoin7,
    buyItemGcoin8,
    buyItemGcoin9
}

public enum EnumLevelMap
{
    normal,
    hard,
    veryHard
}

public enum StypeDes
{
    destroy,
    setOff
}
