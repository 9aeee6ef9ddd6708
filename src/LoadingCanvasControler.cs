/// <summary>
/// The loading cover of the seat flow: the waiting overlay shown when a seat is clicked.
/// </summary>
public class LoadingCanvasControler : InstanceMaker<LoadingCanvasControler>
{
    public void HideLoading()
    {
        UIManager.instance.SetWaitingUIshow(false);
    }

    public static void HideReturn()
    {
        Instance.HideLoading();
    }
}
