/*
 * Base for win displays, each shown as a coroutine that the caller can wait on.
 */
using System.Collections;
using UnityEngine;

public abstract class BigWinBase : MonoBehaviour
{
    public abstract IEnumerator ShowWin(WinType winType, int score);
}
