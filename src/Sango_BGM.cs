/// <summary>
/// Background music ids 0 to 4, with BGM_Stop last at 5.
/// </summary>
public enum Sango_BGM
{
    entergame = 0,
    main = 1,
    flag = 2,
    ball = 3,
    JP = 4,
    BGM_Stop = 5
}
