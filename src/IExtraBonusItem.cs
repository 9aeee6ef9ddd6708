/// <summary>
/// Contract for an extra bonus item initialized from a symbol prefab string, showing
/// SBriraTraBingoData or an empty state, and destroying itself.
/// </summary>
public interface IExtraBonusItem
{
    void Init(string symbolPrefab);
    void Show(SBriraTraBingoData data);
    void ShowEmpty();
    void DestroySelf();
}
