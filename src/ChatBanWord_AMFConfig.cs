/*
 * A singleton that loads ChatKeyword.bin on first access into two keyword lists, one for account
 * names and one for chat text. Each check reports whether the given string contains any keyword
 * from its list. Matching uses String.Contains, which is an ordinal, case-sensitive substring
 * search.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatBanWord_AMFConfig : AMFConfigLoader
{
    private static ChatBanWord_AMFConfig m_instance = null;

    List<string> AccountBanWordList = new List<string>();
    List<string> ChatBanWordList = new List<string>();

    private ChatBanWord_AMFConfig()
    {
        LoadData();
    }

    public static ChatBanWord_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ChatBanWord_AMFConfig();
            }
            return m_instance;
        }
    }

    void LoadData()
    {
        LoadFromPath("ChatKeyword.bin");
        if (amfConfigData.Contains("accountKeywordList"))
        {
            object[] _faceIconList = (object[])amfConfigData["accountKeywordList"];
            foreach (object obj in _faceIconList)
            {
                AccountBanWordList.Add(obj.ToString());
            }
        }
        if (amfConfigData.Contains("chatKeywordList"))
        {
            object[] _faceIconList = (object[])amfConfigData["chatKeywordList"];
            foreach (object obj in _faceIconList)
            {
                ChatBanWordList.Add(obj.ToString());
            }
        }
    }

    /// <summary>
    /// Returns true at the first keyword found inside name, so the keyword "ab" matches "xaby". An
    /// empty-string keyword matches every name, and an empty list always gives false.
    /// </summary>
    public bool IsBanWordInCreatePlayer(string name)
    {
        for (int i = 0; i < AccountBanWordList.Count; ++i)
        {
            if (name.Contains(AccountBanWordList[i]))
                return true;
        }

        return false;
    }

    public bool IsBanWordInChat(string chat)
    {
        for (int i = 0; i < ChatBanWordList.Count; ++i)
        {
            if (chat.Contains(ChatBanWordList[i]))
                return true;
        }
        return false;
    }
}
