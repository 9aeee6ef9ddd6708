/*
 * Holds login and session settings as static fields shared by the whole program, and two methods
 * that put most of them back to their defaults. InitConfig and TrailAccountSetting reset the same
 * fields, except that TrailAccountSetting leaves IsActiveAdsStatus and IshasFirstRewardPlayer as
 * they are. Neither method touches facePhotoDomain, facePhotoChangeCost, IsQuanotraRestartDontAsk
 * or IsActiveDepositAdsDontAsk, so those values survive both resets.
 */
using UG;
using System;
using UnityEngine;

public class LoginConfig
{
	/// <summary>
	/// The role count is kept as a string, so its default is the text "0" rather than a number.
	/// </summary>
	public static string userRoleCount = "0";

	public static string userReconnectToken = string.Empty;

	/// <summary>
	/// Both reset methods write this same literal again, so a changed default must be changed in
	/// all three places.
	/// </summary>
	public static long userReconnectTokenTimeOut = 1800000L;

	public static TimeSpan serverTimeZone = TimeSpan.Zero;

	public static TimeSpan localTimeZone = TimeSpan.Zero;

	public static string facePhotoDomain = string.Empty;

	public static int facePhotoChangeCost = -1;

	public static string logincode = string.Empty;

	public static bool IsSetPassword = false;

	public static bool IsPurchaseStatus = false;

	public static bool IsPostFBStatus = false;

	public static bool IsVerifyCodeStatus = false;

	public static bool IsActiveAdsStatus = false;

	public static bool IshasFirstRewardPlayer = false;

	public static bool IsQuanotraRestartDontAsk = false;

	public static bool IsActiveDepositAdsDontAsk = false;

	public static bool IsSkipUnnecessaryUpdate = false;

	/// <summary>
	/// Restores the thirteen fields listed here to the same values as their initializers; calling
	/// it twice has the same effect as calling it once.
	/// </summary>
	public static void InitConfig()
	{
		LoginConfig.userRoleCount = "0";
		LoginConfig.userReconnectToken = string.Empty;
		LoginConfig.userReconnectTokenTimeOut = 1800000L;
		LoginConfig.serverTimeZone = TimeSpan.Zero;
		LoginConfig.localTimeZone = TimeSpan.Zero;
		LoginConfig.logincode = string.Empty;
		LoginConfig.IsSetPassword = false;
		LoginConfig.IsPurchaseStatus = false;
		LoginConfig.IsPostFBStatus = false;
		LoginConfig.IsVerifyCodeStatus = false;
		LoginConfig.IsActiveAdsStatus = false;
		LoginConfig.IshasFirstRewardPlayer = false;
		LoginConfig.IsSkipUnnecessaryUpdate = false;
	}

	/// <summary>
	/// Same reset as InitConfig minus the ads and first-reward flags, which keep whatever value
	/// they had.
	/// </summary>
	public static void TrailAccountSetting()
	{
		LoginConfig.userRoleCount = "0";
		LoginConfig.userReconnectToken = string.Empty;
		LoginConfig.userReconnectTokenTimeOut = 1800000L;
		LoginConfig.serverTimeZone = TimeSpan.Zero;
		LoginConfig.localTimeZone = TimeSpan.Zero;
		LoginConfig.logincode = string.Empty;
		LoginConfig.IsSetPassword = false;
		LoginConfig.IsPurchaseStatus = false;
		LoginConfig.IsPostFBStatus = false;
		LoginConfig.IsVerifyCodeStatus = false;
		LoginConfig.IsSkipUnnecessaryUpdate = false;
	}
}
