/*
 * Shows debug commands from the CheatCommands asset held by CheatTool, either as a dropdown of
 * named presets or as a free-text field, and sends the chosen command string to the server. The
 * mode (Universal or Game) picks which list fills the dropdown, and Game matches an entry by
 * User.instance.GameName. When a mode has no commands, the view falls back to typed input. Each
 * command whose response arrives is added to a capped history that the arrow keys browse while the
 * input field has focus. Enabling the box blocks hotkeys, and disabling it restores them and drops
 * the loaded list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 作弊工具實體類別
/// </summary>
public class CheatToolBox : MonoBehaviour
{
    #region Debug Commands

    [SerializeField]
    private Dropdown CommandDropDown;

    [SerializeField]
    private InputField CommandInputField;

    [SerializeField]
    private Text ModeTitle;

    [SerializeField]
    private Text ActionTitle;

    [SerializeField]
    private Text CommandResult;

    [SerializeField]
    private CheatTool Tool;

    /// <summary>
    /// Keeps its value across disable and enable, so reopening returns to the last mode when a game
    /// name is set.
    /// </summary>
    [SerializeField]
    private DemoMode NowMode;

    /// <summary>
    /// The list currently shown, whose indices match the dropdown options one to one, so
    /// SendCommand can map CommandDropDown.value back to a command.
    /// </summary>
    [SerializeField]
    private List<CheatCommands.BaseCommand> Commands;

    private void Awake()
    {
        NowMode = DemoMode.Universal;
        ModeTitle.text = sUniversalModeTitle;
        ActionTitle.text = sActionTitle;
        CommandResult.text = string.Empty;
    }

    private void OnEnable()
    {
        // Awake runs before the first OnEnable and sets NowMode to Universal. With no game name,
        // Game mode has nothing to match, so Universal is forced.
        DemoMode defaultmode = string.IsNullOrEmpty(User.instance.GameName) ? DemoMode.Universal : NowMode;
        // A false result means no data or an empty list, so there is nothing to pick and the text
        // input is shown instead.
        if (!ExchangeMode(defaultmode))
        {
            ShowCommandInput(true);
        }

        HotKeyManager.CloseHotKey = true;//禁用快捷键
    }

    private void OnDisable()
    {
        // Cleared on close. The next OnEnable rebuilds it through ExchangeMode.
        Commands = null;//instance大对象，每次关闭后立即释放资源
        CommandDropDown.options.Clear();
        ShowCommandInput(false);
        HotKeyManager.CloseHotKey = false;//啟用快捷键
    }

    #endregion Debug Commands

    private void Update()
    {
        CheckPreCommand();
    }

    /// <summary>
    /// 從 ActionOption 切換成輸入介面
    /// </summary>
    /// <param name="show"></param>
    private void ShowCommandInput(bool show)
    {
        if (show)
        {
            CommandDropDown.gameObject.SetActive(false);
            CommandInputField.gameObject.SetActive(true);
            CommandInputField.text = string.Empty;
            CommandInputField.ActivateInputField();
            ActionTitle.text = sInputTitle;
            CommandResult.text = string.Empty;
        }
        else
        {
            CommandDropDown.gameObject.SetActive(true);
            CommandInputField.gameObject.SetActive(false);
            CommandInputField.text = string.Empty;
            ActionTitle.text = sActionTitle;
            CommandResult.text = string.Empty;
        }
    }

    /// <summary>
    /// 田支工具 - Demo1 / Demo2
    /// 根據模式名稱切換選單與輸入格
    /// </summary>
    /// <param name="mode"></param>
    public bool ExchangeMode(DemoMode mode)
    {
        // Stored before the data check, so the mode changes even when no commands can load.
        NowMode = mode;

        if (Tool.CommandsData == null) return false;

        switch (mode)
        {
            case DemoMode.Game:
                ModeTitle.text = sGameModeTitle;
                // Takes the commands of the first GameCommands entry whose name equals the current
                // game name. If no entry matches, this gives null and the method returns false.
                Commands = Tool.CommandsData.GameCommands.Where(temp => temp.name.Equals(User.instance.GameName)).Select(temp => temp.commands).Take(1).FirstOrDefault();
                break;
            case DemoMode.Universal:
            default:
                ModeTitle.text = sUniversalModeTitle;
                Commands = Tool.CommandsData.ShareCommands;
                break;
        }

        if (Commands == null || Commands.Count <= 0)
        {
            return false;
        }

        SetActionDropDown(Commands);

        return true;
    }

    /// <summary>
    /// 給下拉選單一個指定的內容
    /// </summary>
    /// <param name="option"></param>
    private void SetActionDropDown(List<CheatCommands.BaseCommand> option)
    {
        CommandDropDown.options.Clear();

        // Bounded by Commands.Count while reading option; the only caller passes Commands, so both
        // have the same length.
        for (int i = 0; i < Commands.Count; i++)
        {
            Dropdown.OptionData commandOption = new Dropdown.OptionData()
            {
                text = option[i].name,
            };
            CommandDropDown.options.Add(commandOption);
        }

        CommandDropDown.RefreshShownValue();
        // Selects the first command, so SendCommand at once has a valid index.
        CommandDropDown.value = 0;

        ShowCommandInput(false);
    }

    /// <summary>
    /// 送出轉換後的下拉選單指令或手動輸入的指令
    /// </summary>
    public void SendCommand()
    {
        string command = string.Empty;

        // The control that is active decides the source: a dropdown index is turned into its
        // command text, and typed text is sent as it is.
        if (CommandDropDown.gameObject.activeSelf)
        {
            int index = CommandDropDown.value;
            if (Commands != null && index >= 0 && index < Commands.Count)
            {
                command = Commands[index].command;
            }
        }
        else if (CommandInputField.gameObject.activeSelf)
        {
            command = CommandInputField.text;
        }
        else
        {
            CommandResult.text = sDemoToolExcetion;
        }

        // Catches an out-of-range index, an empty field, or neither control being active.
        if (string.IsNullOrEmpty(command))
        {
            CommandResult.text = sCommandNullOrEmpty;
            return;
        }

        // The lambda runs when the response message arrives, so the history only records commands
        // that got a reply.
        MessageHandler.instance.send(MessageTypeID.C_ZONE_DEBUG_COMMAND_REQUEST, MessageTypeID.S_ZONE_DEBUG_COMMAND_RESPONSE, command, (obj) =>
        {
            PreCommandList.Add(command);
            // History cap: on the 21st entry the oldest 10 are removed, leaving 11.
            if (PreCommandList.Count > MaxCommandsCount)
            {
                PreCommandList.RemoveRange(0, RemoveRangeCount);
            }
            // One past the last entry, so the first Up arrow press steps back to the newest
            // command. For example, with Count 11 the index becomes 10.
            TempCommandIndex = PreCommandList.Count;

            string result = obj.ToString();
            CommandResult.text = result;
            Debuger.Log(result);
            // Hides the box after the reply. Its OnDisable then clears the list and restores
            // hotkeys.
            Tool.HideCommandBox();
        });
    }

    /// <summary>
    /// 選單與輸入格來回切換
    /// </summary>
    public void ChangeCommandType()
    {
        // Passes true while the dropdown is visible, which swaps to the input field, and false
        // otherwise, which swaps back.
        ShowCommandInput(CommandDropDown.gameObject.activeSelf);
    }

    /// <summary>
    /// 下一個模式
    /// </summary>
    public void GoNextDemoMode()
    {
        DemoMode mode = NowMode.Next<DemoMode>();
        if (!ExchangeMode(mode))
        {
            // The next mode has no commands, so typed input is offered instead of an empty
            // dropdown.
            ShowCommandInput(true);
        }
    }

    #region Pre Command

    [SerializeField]
    private List<string> PreCommandList = new List<string>();

    /// <summary>
    /// Stays -1 until the first response sets it to the history length.
    /// </summary>
    private int TempCommandIndex = -1;

    private void CheckPreCommand()
    {
        // Keys are read only while the text field is visible and focused, so arrows and Enter
        // elsewhere are ignored.
        if (CommandInputField.gameObject.activeSelf && CommandInputField.isFocused)
        {
            if (Input.GetKeyDown(KeyCode.DownArrow) && PreCommandList.Count > 0)
            {
                // Down stops at the newest entry. From Count (just after a send), pressing Down
                // leaves the index unchanged and changes nothing.
                if (TempCommandIndex < PreCommandList.Count - 1)
                {
                    TempCommandIndex++;
                }
                if (TempCommandIndex < PreCommandList.Count)
                {
                    CommandInputField.text = PreCommandList[TempCommandIndex];
                    CommandInputField.MoveTextEnd(false);
                }
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow) && PreCommandList.Count > 0)
            {
                // Up stops at index 0, the oldest entry, and shows it again on repeated presses.
                if (TempCommandIndex > 0)
                {
                    TempCommandIndex--;
                }
                CommandInputField.text = PreCommandList[TempCommandIndex];
                CommandInputField.MoveTextEnd(false);
            }
            else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Enter sends the text exactly as the Send button would.
                SendCommand();
            }
        }
    }
    #endregion Pre Command

    #region 常數字串

    /// <summary>
    /// 通用模式標題字串
    /// </summary>
    private const string sUniversalModeTitle = "Universal Demo Mode";

    /// <summary>
    /// 遊戲模式標題字串
    /// </summary>
    private const string sGameModeTitle = "Game Demo Mode";

    /// <summary>
    /// 選擇模式標題字串
    /// </summary>
    private const string sActionTitle = "Select an Action";

    /// <summary>
    /// 輸入模式標題字串
    /// </summary>
    private const string sInputTitle = "Type Command";

    /// <summary>
    /// 作弊工具異常字串
    /// </summary>
    private const string sDemoToolExcetion = "Demo Tool was break, please retry.";

    /// <summary>
    /// 指令為 Null 或空字串
    /// </summary>
    private const string sCommandNullOrEmpty = "Command is null or empty, please retry.";

    /// <summary>
    /// 超過上限時移除的歷史指令數量
    /// </summary>
    private const int RemoveRangeCount = 10;

    /// <summary>
    /// 歷史指令上限
    /// </summary>
    private const int MaxCommandsCount = 20;
    #endregion 常數字串

    /// <summary>
    /// 工具模式
    /// </summary>
    public enum DemoMode
    {
        /// <summary>
        /// 通用模式
        /// </summary>
        Universal,

        /// <summary>
        /// 遊戲模式
        /// </summary>
        Game,
    }
}
