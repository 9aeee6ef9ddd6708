/*
 * Sorts the current player into one Limit tier and lets code check per-tier restrictions.
 * SetLimitState derives the tier from an SSimplePlayer and stores it as the index of a
 * State<Limit>. Listeners get the tier once when they register and again through the state's
 * OnChange. The data overloads map the tier to that entry's integer list, and the bool overload
 * reduces the list to a yes or no. IsLimit caches that answer per entry, and ShowLimitMsg picks a
 * message from the first value of the tier's list.
 */
using System;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameLimitInfo : InstanceMaker<GameLimitInfo>
{
    public enum Limit
    {
        Null,
        intro,//使用邀請碼身分
        trans_no_verify,//有轉過帳未驗證
        trans_verify,//有轉過帳已驗證
        free_no_transandverify,//測試身分
        free_notrans,//未轉過帳已驗證
        free_player,//試玩帳號
        Admin,//GM
    }
    State<Limit> m_state;

    public SSimplePlayer m_simplePlayer;

    Dictionary<GameLimitInfo_AMFConfig.DataMap.data, bool> m_dic = new Dictionary<GameLimitInfo_AMFConfig.DataMap.data, bool>();
    public GameLimitInfo()
    {
        m_state = new State<Limit>(null);
        // The list is filled in declaration order, so each enum value's integer equals its
        // position and Index casts straight back to the tier; for example, Admin is 7.
        foreach (Limit value in Enum.GetValues(typeof(Limit)))
        {
            m_state.List.Add(value);
        }
    }
    public void SetLimitState(SSimplePlayer player,bool setAppsflyerLogin = false)
    {
        m_simplePlayer = player;
        SetLimitState(GetLimit(m_simplePlayer));
        if (setAppsflyerLogin)
            AppsFlyerManager.Login(player.getAccountId().ToString());
    }

    public void SetLimitState(Limit limit)
    {
        m_state.Index = (int)limit;
    }

    /// <summary>
    /// Checks run in priority order. An invite-code player is intro even if trial or verified, and
    /// a trial account comes next. Level 0 or below then separates the free tiers from the transfer
    /// tiers, and verification picks within each. Null and Admin are never returned here; they can
    /// only be set through SetLimitState(Limit).
    /// </summary>
    private Limit GetLimit(SSimplePlayer player)
    {
        if (player.useInviteCode)
            return Limit.intro;

        if (player.getTrialAccount())
            return Limit.free_player;

        if (player.getLevel() <= 0)
        {
            if (player.isVerifiedMember)
                return Limit.free_notrans;
            else
                return Limit.free_no_transandverify;
        }
        else
        {
            if (player.isVerifiedMember)
                return Limit.trans_verify;
            else
                return Limit.trans_no_verify;
        }
    }

    public Limit GetLimit()
    {
        return (Limit)m_state.Index;
    }

    /// <summary>
    /// Re-derives the tier from the player stored by SetLimitState(player, ...), so that overload
    /// must have run first.
    /// </summary>
    public void StateUpdate()
    {
        SetLimitState(m_simplePlayer);
    }

    public void AddListener(Action<Limit> onChange)
    {
        m_state.OnChange += onChange;
        // Calls the new listener at once with the current tier, so callers need no separate first
        // read.
        onChange((Limit)m_state.Index);
    }
    public void AddListener(GameLimitInfo_AMFConfig.DataMap.data data, Action<List<int>> onChange)
    {
        AddListener( new Action<Limit>(
            (limit) =>
            {
                List<int> value = null;
                // Null matches no case and passes a null list, which the bool overload ignores.
                // Admin gets a fixed list holding a single 1.
                switch (limit)
                {
                    case Limit.intro:
                        value = data.intro;
                        break;
                    case Limit.trans_no_verify:
                        value = data.trans_no_verify;
                        break;
                    case Limit.trans_verify:
                        value = data.trans_verify;
                        break;
                    case Limit.free_no_transandverify:
                        value = data.free_no_transandverify;
                        break;
                    case Limit.free_notrans:
                        value = data.free_notrans;
                        break;
                    case Limit.free_player:
                        value = data.free_player;
                        break;
                    case Limit.Admin:
                        value = new List<int>() { 1 };
                        break;
                }
                onChange(value);
            }));
    }

    public void AddListener(GameLimitInfo_AMFConfig.DataMap.data data,Action<bool> action)
    {
        AddListener(data, new Action<List<int>>(
            (list) =>
            {
                if(list == null)
                {
                    return;
                }
                if (action == null)
                {
                    return;
                }
                // Only values 1 and 2 end the scan. A 1 reports false. A 2 reports false only at
                // user level 50 or above, and otherwise returns without reporting. Other values
                // are skipped, and with no 1 or 2 present, true is reported. Examples: [3,1] gives
                // false, [3] gives true, and [2] at level 10 gives no call.
                foreach(var value in list)
                {
                    switch (value)
                    {
                        case 1:
                            action(false);
                            return;
                        case 2:
                            if (User.instance.userData.Level >= 50)
                                action(false);
                            return;
                    }
                }
                action(true);
            }));
    }

    public bool IsLimit(GameLimitInfo_AMFConfig.DataMap.data data)
    {
        // The first query for an entry seeds true and registers a listener. That listener fires
        // immediately and overwrites the seed whenever it reports. Later queries read the cached
        // value, which tier changes keep current.
        if (!m_dic.ContainsKey(data))
        {
            m_dic.Add(data, true);
            AddListener(data, new Action<bool>(
            (b) =>
            {
                m_dic[data] = b;
            }));
        }   
        return m_dic[data];
    }

    public void ShowLimitMsg(GameLimitInfo_AMFConfig.DataMap.data data)
    {
        List<int> dicData = null;
        switch (GetLimit())
        {
            case Limit.intro:
                dicData = data.intro;
                break;
            case Limit.trans_no_verify:
                dicData = data.trans_no_verify;
                break;
            case Limit.trans_verify:
                dicData = data.trans_verify;
                break;
            case Limit.free_no_transandverify:
                dicData = data.free_no_transandverify;
                break;
            case Limit.free_notrans:
                dicData = data.free_notrans;
                break;
            case Limit.free_player:
                dicData = data.free_player;
                break;
            case Limit.Admin:
                dicData = new List<int>() { 1 };
                break;
        }

        MessageBoxUI ui_messageboxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        string strtext = string.Empty;
        // Only the first value of the tier's list picks the message, so the tier needs a non-empty
        // list. A 1 shows nothing, and a value outside 0 to 5 shows an empty text.
        switch (dicData[0])
        {
            case 0://第0順位
                strtext = StringTable_AMFConfig.instance.GetString(6003000);
                break;
            case 1://為第一順位的設定就代表可以玩了
                return;
            case 2:
                strtext = StringTable_AMFConfig.instance.GetString(6003002);
                break;
            case 3:
                strtext = StringTable_AMFConfig.instance.GetString(6003003);
                break;
            case 4:
                strtext = StringTable_AMFConfig.instance.GetString(6003004);
                break;
            case 5:
                strtext = StringTable_AMFConfig.instance.GetString(6003005);
                break;
        }
        ui_messageboxUI.ShowSystemWindow(strtext, MessageBoxType.BOX_OK,null,null,null,null,false,null,true,7f);
    }
}
