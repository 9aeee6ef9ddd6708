// Stand-in for the Unity Logs Viewer's Reporter (not to be had here): its log window is drawn by OnGUI, and
// nothing is drawn here.
public class Reporter : UnityEngine.MonoBehaviour
{
    public void OnGUIDraw()
    {
    }
}
