/// <summary>
/// 左右可選按鈕
/// </summary>
public interface RLBtnInterface
{
    void showClisk();
    /// <summary>
    /// Implementers receive two Unity GameObjects here before any Left or Right call.
    /// </summary>
    void SetBtn(UnityEngine.GameObject bt1, UnityEngine.GameObject bt2);
    /// <summary>
    /// Takes no arguments, so the direction comes from which method is called.
    /// </summary>
    void Left();
    void Right();
}
