using UnityEngine;

/// <summary>
/// 按照物件結構控制的作弊工具開關
/// </summary>
public class CheatTool : MonoBehaviour
{
    //The Commands data are storing on Resources folder now.
    //Like : Assets/Resources/CheatCommands.asset

    /// <summary>
    /// 顯示 Debug 指令表的物件
    /// </summary>
    public GameObject CheatToolBtn;
    /// <summary>
    /// 顯示 Debug 指令表的物件
    /// </summary>
    public GameObject CheatToolBox;

    public CheatCommands CommandsData;

    private void Awake()
    {
        // typeof(CheatCommands).ToString() gives "CheatCommands", so the asset must have that name
        // directly under a Resources folder; without it CommandsData is null and the box opens
        // with typed input.
        CommandsData = Resources.Load<CheatCommands>(typeof(CheatCommands).ToString());
    }

    /// <summary>
    /// 顯示作弊工具
    /// </summary>
    public void ShowCommandBox()
    {
        CheatToolBtn.SetActive(false);
        CheatToolBox.SetActive(true);
    }

    /// <summary>
    /// 隱藏作弊工具
    /// </summary>
    public void HideCommandBox()
    {
        CheatToolBtn.SetActive(true);
        CheatToolBox.SetActive(false);
    }
}
