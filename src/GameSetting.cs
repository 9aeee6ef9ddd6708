using System;
using UnityEngine;

/// <summary>
/// The build's settings asset (Resources/GameSetting): link stage, language, deposit and loading
/// modes, version, and the hosts of the CDN, the player platform, the test servers and Facebook's
/// profile pictures.
/// </summary>
public class GameSetting : ScriptableObject
{
    [Serializable]
    public class Sever
    {
        public string IP;
    }

    public LinkMode e_LinkMode;
    public E_Country e_Language;
    public DepositMode e_DepositMode;
    public eLOADINGMODE e_DataLoadingMode;
    public GameRelease e_GameRelease;
    public bool Debuglog;
    public float Version;
    public int First_VerNum;
    public int Second_VerNum;
    public int Third_VerNum;
    public int Bundle_Version;
    public Sever[] Severlist;
    public int LastSever;
    public string Domain_Beta;
    public string PlayerPlatform_ApiDomain_Test;
    public string FacebookGraph_Domain;
    public Material GaryMat;
    public Material HightLightMat;
}
