/*
 * Reads the device's contacts through an Android Java plugin and hands the raw text to
 * ParsePhoneNumber for splitting into Contact objects; a second plugin class sends invite SMS
 * messages.
 */
using Assets.Script;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Contacts
{

    /// <summary>
    /// Keeps the last raw text returned by the plugin; when nothing came back it holds a fixed
    /// placeholder message instead.
    /// </summary>
    public static string phoneData;

    public static List<Contact> getContacts()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The current Unity activity is passed to the plugin call as its argument.
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass phoneNumberClass = new AndroidJavaClass("com.example.tw15012.msplayerphonenumber.MSPlayerPhoneNumber");
        phoneData = phoneNumberClass.CallStatic<string>("getPhoneNumber", jo);
        Debuger.Log("phoneData : " + phoneData);
        if (String.IsNullOrEmpty(phoneData))
        {
            phoneData = "not find any data...";
            return null;
        }        
        else
            return ParsePhoneNumber.parseContacts(phoneData);
    }

    public static bool SendSMSInvite( string phone, string message )
    {        
        AndroidJavaClass ajc = new AndroidJavaClass("com.example.tw15012.msplayerphonenumber.MSInviteSendSMS");
        return ajc.CallStatic<bool>("sendSMSMessage", phone, message );        
    }

}
