/// <summary>
/// Contract for paging a view up or down, or to its start or end.
/// </summary>
public interface pageUpDown
{
    void PageUp();
    void PageDown();
    void PageHome();
    void PageEnd();
}
