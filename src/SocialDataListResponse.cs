/*
 * Holds social data in public fields: three PlayerSocialData lists with an error code, and a
 * single social message type.
 */
using System.Collections.Generic;

public class SocialDataListResponse
{
	//system.social.pojo.PlayerSocialData

	public List<PlayerSocialData> friendList;

	public List<PlayerSocialData> ignoreList;

	public List<PlayerSocialData> admittedList;

	public int errorCode;

	public SocialDataListResponse()
	{
	}

}

public class SocialMessage {


	public int socialType;
	
	public int operationType;

	public string targetName;

	public GUID targetID;

	public string facephoto = string.Empty;

	public int errorCode;

	public bool isTureFriend;

	public bool isTargetOnline;
	
	/// <summary>
	/// Sets only the four given values, leaving errorCode, targetID and both flags at their
	/// defaults; a null a_facephoto replaces the empty-string initializer.
	/// </summary>
	public SocialMessage(int iSocialType, int iOperationType, string sTargetName, string a_facephoto)
	{
		
		socialType = iSocialType;
		
		operationType = iOperationType;
		
		targetName = sTargetName;

		facephoto = a_facephoto;
	}

	/// <summary>
	/// Keeps facephoto as the empty string from its initializer.
	/// </summary>
	public SocialMessage()
	{
	}

}
