/*
 * Message data for a channel or a named group. Each constructor fills a different subset of the
 * public fields and leaves the rest at their defaults, so null strings, channel 0 and false flags
 * mean that value was not given. The targets list is stored by reference, not copied, so later
 * changes to the caller's list show through.
 */
using System.Collections.Generic;


public class GroupMessage
{
    public int channel;


    public string password;


    public string groupName;


    public string name;


    public string facephoto;


    public bool isPublic = false;


    public List<string> targets;


    public bool isInvite = false;


    /// <summary>
    /// No constructor sets errorCode; it stays 0 until it is assigned directly.
    /// </summary>
    public int errorCode;


    public GroupMessage()
	{

	}


    /// <summary>
    /// 頻道，對象
    /// </summary>
    public GroupMessage(int m_channel, List<string> m_targets)
    {
        this.channel = m_channel;

        this.targets = m_targets;

    }


    /// <summary>
    /// 群組名稱
    /// </summary>
    /// <param name="m_groupName"></param>
    /// <param name="m_password"></param>
    /// <param name="m_isPublic"></param>
    public GroupMessage(string m_groupName, string m_password, bool m_isPublic, List<string> m_targets)
    {
        this.groupName = m_groupName;

        this.password = m_password;

        this.isPublic = m_isPublic;

        this.targets = m_targets;

    }

    public GroupMessage(int m_channel,string m_password, bool m_isINVITE )
    {
        channel = m_channel;
        password = m_password;
        isInvite = m_isINVITE;
    }

    public GroupMessage(int m_channel)
    {
        this.channel = m_channel;
    }

    public GroupMessage(int m_channel,string m_name, string m_password, string m_facephoto, List<string> m_targets)
    {
        this.channel = m_channel;
        this.name = m_name;
        this.password = m_password;
        this.facephoto = m_facephoto;
        this.targets = m_targets;
    }
}
