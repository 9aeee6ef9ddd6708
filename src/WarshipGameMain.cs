using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What remains of the WARSHIP game main: the play state, the all-lines display and the reply interfaces.
/// </summary>
public class WarshipGameMain : MonoBehaviour
{
    public bool isPlaying { get; private set; }
    public GameObject farmsAllLine;

    public void ShowFarmsAllLine(bool show)
    {
        farmsAllLine.SetActive(show);
    }

    public interface ISpinResponse
    {
    }

    public interface IScreen
    {
        Stack<int>[] getScreen();
    }

    public interface ILine
    {
        WARSHIPLineResult getLine();
        int getScore();
    }
}
