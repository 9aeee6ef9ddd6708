/// <summary>
/// Enums for a Christmas slot game: energy light direction, free game stages, paid text stages,
/// symbol ids and layers, wild symbol ids, and change and scatter statuses.
/// </summary>
public enum XmasEnergyLightDirection
{
    Left,
    Right,
    Random,
}

public enum XmasFreeGameStage
{
    None,
    Elf,
    Elk,
    Snowman,
}

public enum XmasPaidTextStage
{
    None,
    Enable,
    OnBet,
    OnSpin,
    NoBingo,
    AllWay,
    SingoWay,
}

public enum XmasSymbolID
{
    Alpha = 0,
    Elf = 1,
    Deer = 2,
    SnowMan = 3,
    Sock = 4,
    Bell = 5,
    Gingerbread = 6,
    A = 7,
    K = 8,
    Q = 9,
    J = 10,
    /// <summary>
    /// Ids jump from 10 to 20, so WILD and Scatter do not follow on from the card symbols.
    /// </summary>
    WILD = 20,
    Scatter = 21,
}

public enum XmasSymbolLayer
{
    NormalLayer,
    WILDLayer,
    ScatterLayer,
    EffectLayer,
}

public enum XmasWILDSymbolID
{
    /// <summary>
    /// SantaClaus shares 20 with XmasSymbolID.WILD. The other wilds use 22 to 24 and skip 21, which
    /// is Scatter there.
    /// </summary>
    SantaClaus = 20,
    Elf = 22,
    Elk = 23,
    SnowMan = 24,
}

public enum Xmas_Change_Status
{
    None,
    SantaClaus,
    Elf,
    Elk,
    SnowMan,
}

public enum Xmas_Scatter_Status
{
    None,
    Scatter,
    X2,
    Shake,
}
