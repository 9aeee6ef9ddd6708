/*
 * Toggles the CheatToolUI panel through UIManager, but only when the game setting Debuglog is on;
 * otherwise the call does nothing.
 */
using UnityEngine;

public class CheatToolEntry : MonoBehaviour
{
    //在 UtilityConfig.GetGameSetting().Debuglog = true 時現身

    /// <summary>
    /// 根據現身條件開啟或關閉作弊工具面板
    /// </summary>
    public void SwitchCheatTool()
    {
        if (!UtilityConfig.GetGameSetting().Debuglog)
        {
            return;
        }

        // An open, active panel is hidden, and otherwise the panel is shown asynchronously.
        if (UIManager.instance.IsUIExistAndActive<CheatToolUI>())
        {
            UIManager.instance.GetUI<CheatToolUI>(true).hideUI();
        }
        else
        {
            UIManager.instance.AsyShowUI<CheatToolUI>(null);
        }
    }
}
