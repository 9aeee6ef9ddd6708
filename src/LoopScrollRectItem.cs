/// <summary>
/// Contract for a loop scroll item that takes any number of untyped arguments through InputData.
/// </summary>
public interface LoopScrollRectItem
{
    void InputData(params object[] args);
}
