/// <summary>
/// Prefab categories valued by declaration order, so NONE, declared last, is 5 rather than 0.
/// </summary>
public enum PREFAB_TYPE {
    LOGIN,
    MAIN,
    LOBBY,
    GAME,
    OTHER,
    NONE
}
