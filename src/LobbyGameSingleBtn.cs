/*
 * Wires a lobby game button. Start registers a click handler on the sibling LobbyGame. In
 * asset-bundle mode, if the game's bundle is not yet marked newest, the handler first downloads
 * and checks its manifest and then opens the choice UI; otherwise it opens that UI at once. The
 * game's activity settings are pushed to the LobbyGame timer on Start, on re-enable, and once from
 * Update when settings for GameType appear.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

public class LobbyGameSingleBtn : MonoBehaviour
{
    LobbyGame obj_LobbyGame;
    bool isTimeGet = false;
    public string GameType;
	void Start()
	{
		obj_LobbyGame = this.gameObject.GetComponent<LobbyGame>();
		obj_LobbyGame.SetBtnLisent(()=>{

            // GameType is turned into an AssetBundleSource, whose string value keys the
            // newest-bundle table.
            AssetBundleSource e_type = GetAeestBundleType(GameType);
            string assetbundlePlatform_GameName_ = CommonFunc.GetStringValue(e_type);

            if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && AssetBundleManger.AssetBundleIsNewest.ContainsKey(assetbundlePlatform_GameName_) == false)
            {
                //打開遊戲前先下載另外一個Mainifast(打開遊戲時有遊戲對應的NAME)
                StartCoroutine(AssetBundleManger.DownloadMainfastAndCheck(assetbundlePlatform_GameName_, () =>
                {
                    LobbyGameControl.OpenChoiceProcessUI(obj_LobbyGame); 
                }));

            }
            else {
                LobbyGameControl.OpenChoiceProcessUI(obj_LobbyGame);
            }            		
		});
		obj_LobbyGame.setTimerDic (User.instance.GameActivitySettings [GameType]);
		obj_LobbyGame.SetTimer (User.instance.GameActivitySettings [GameType]);
	}

	void OnEnable()
	{
		if (obj_LobbyGame != null) {
			obj_LobbyGame.setTimerDic (User.instance.GameActivitySettings [GameType]);
			obj_LobbyGame.SetTimer (User.instance.GameActivitySettings [GameType]);
		}
	}
        void Update()
        {
		// isTimeGet limits this to one push, made on the first frame where the settings exist.
		if (isTimeGet == false && User.instance.GameActivitySettings!=null && User.instance.GameActivitySettings.ContainsKey(GameType)&&obj_LobbyGame!=null) {
			obj_LobbyGame.setTimerDic (User.instance.GameActivitySettings [GameType]);
			obj_LobbyGame.SetTimer (User.instance.GameActivitySettings [GameType]);
			isTimeGet = true;
		}
        }
    public static AssetBundleSource GetAeestBundleType(string GameType)
    {


        try
        {
            // Parsing ignores case, and any name without a matching enum member yields
            // AssetBundleSource.NONE.
            return (AssetBundleSource)Enum.Parse(typeof(AssetBundleSource), GameType, true);
        }
        catch (Exception e)
        {
            Debuger.Log(GameType + " >>該AB不存在");
            return AssetBundleSource.NONE;
        }
    }

}
;
