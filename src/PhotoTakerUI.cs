/*
 * Screen on the third UI layer that wraps a PhotoTaker component and uploads its final image as
 * the player's custom head icon. UploadCustomImg stores the caller's callback, sets IsUploading
 * and asks the server for an access key with the prefix "custom". ReciveAccessKey checks the
 * response through HandleError, then hands the key, the file name and the PhotoTaker image data to
 * ResourceCenter.UploadImg. DoneCallback reports the result, applies the new FacePhoto to every
 * registered Image on success, and clears IsUploading. Because mPhotoTaker is only fetched in
 * showUI, the screen must have been shown before an upload reaches ReciveAccessKey.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Photo Tacker UI
/// 相機拍照上傳畫面
/// </summary>
public class PhotoTakerUI : UIBase
{
	public PhotoTakerUI() : base(Layer.Third)
	{
	}

	#region 公用

	/// <summary>
	/// 是否需要上傳初期頭像
	/// </summary>
	public bool IsNewRoleUploadImg { get; private set; }

	/// <summary>
	/// 是否正在上傳檔案
	/// </summary>
	public bool IsUploading { get; private set; }

	/// <summary>
	/// 設定是否請上傳初期頭像
	/// </summary>
	public void NewRoleUploadImg(bool _needUpload)
	{
		IsNewRoleUploadImg = _needUpload;
		Debuger.Log(string.Format("進入大廳上傳頭圖 {0}", _needUpload));
	}

	/// <summary>
	/// 統一的錯誤訊息處理, 回傳為是否成功, 若否則會自動顯示錯誤訊息
	/// </summary>
	public bool HandleError(int _errorCode)
	{
		// Code 1 counts as success and shows nothing; any other code shows a message box and
		// returns false.
		if (_errorCode == 1)
			return true;

		MessageErrorCode errorCode = (MessageErrorCode)_errorCode;
		var msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
		// Default message key, used for any code the switch does not list, including unknown ones.
		int stringKey = 60200496;
		switch (errorCode)
		{
			case MessageErrorCode.FACE_PHOTO_MONEY_NOT_ENOUGH: stringKey = 60200499; break;
			case MessageErrorCode.FACE_PHOTO_SETTING_NOT_FOUND: stringKey = 60200497; break;
			case MessageErrorCode.FACE_PHOTO_SERVICE_DENY: stringKey = 60200498; break;
			case MessageErrorCode.FACE_PHOTO_SUB_MONEY_FAIL: stringKey = 60200500; break;
		}
		string msg = StringTable_AMFConfig.instance.GetString(stringKey);
		msgBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7f, 548, true);
		return false;
	}

	/// <summary>
	/// 換上所有使用該變數的圖像
	/// </summary>
	public void ChangeAllHeadIcon(string _name)
	{
		// FacePhoto is updated even when no images are registered.
		User.instance.userData.FacePhoto = _name;

		for (int i = 0; i < mMyHeadIconImage.Count; ++i)
		{
			// A destroyed Unity Image compares equal to null, so it is skipped but left in the
			// list.
			if (mMyHeadIconImage[i] != null)
				mMyHeadIconImage[i].sprite = User.instance.Get_Sprite_Facephoto(User.instance.userData.FacePhoto);
		}
	}

	/// <summary>
	/// 有註冊的頭像才吃得到ChangeAllHeadIcon的效果
	/// </summary>
	public void RegistHeadImage(bool _use, Image _image)
	{
		// Registering is idempotent: a duplicate is not added, and removing an unregistered image
		// does nothing.
		if (_use)
		{
			if (!mMyHeadIconImage.Contains(_image))
				mMyHeadIconImage.Add(_image);
		}
		else
		{
			if (mMyHeadIconImage.Contains(_image))
				mMyHeadIconImage.Remove(_image);
		}
	}

	#endregion

	#region 對外函數

	/// <summary>
	/// 根據挑選好的圖示進行上傳
	/// </summary>
	public void UploadCustomImg(Action<bool> _uploadDoneCallback)
	{
		// Only one callback is kept, so a second call before the first finishes replaces it;
		// IsUploading stays true until DoneCallback runs.
		IsUploading = true;
		mUploadingDone = _uploadDoneCallback;

		// 跟Server拿AccessKey
		CFacePhotoAccessKeyRequest req = new CFacePhotoAccessKeyRequest();
		// DoneCallback prepends the same "custom" text to the uploaded file name.
		req.setClientPrefix("custom");
		MessageHandler.instance.send(MessageTypeID.C_FACE_PHOTO_GET_ACCESS_KEY_REQUEST, MessageTypeID.S_FACE_PHOTO_GET_ACCESS_KEY_RESPONSE, req, ReciveAccessKey, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
	}

	/// <summary>
	/// 改寫的顯示畫面
	/// </summary>
	public override void showUI(params object[] args)
	{
		// During a bet round only a message box appears; base.showUI is not called and Esc is not
		// registered.
		if (GameManager.instance.IsPlayingInBetState())
		{
			string msg = StringTable_AMFConfig.instance.GetString(1901054);
			var msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
			msgBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7f, 548, true);
			return;
		}

		base.showUI();

		if (mPhotoTaker == null)
			mPhotoTaker = UIGameObject.GetComponent<PhotoTaker>();

		// Opening the screen always clears the new-role upload flag.
		NewRoleUploadImg(false);

		if (args != null && args.Length > 0)
		{
			// A non-null argument that is not a HeadIconSelector throws InvalidCastException; a
			// null args[0] casts fine and reaches Init as null.
			HeadIconSelector initeDataExtUIHandler = (HeadIconSelector)args[0];
			mPhotoTaker.Init(initeDataExtUIHandler);
		}
		else
		{
			mPhotoTaker.Init(null);
		}

		// Paired with the Remove in hideUI so the Esc key closes only this open screen.
		HotKeyManager.Escmanger.Add(Esc);
	}

	/// <summary>
	/// 處理事件
	/// </summary>
	public override bool HandleEvent(GameEventArgs evt)
	{
		// Every event is reported as handled without doing anything.
		return true;
	}

	/// <summary>
	/// 改寫的隱藏畫面
	/// </summary>
	public override void hideUI()
	{
		base.hideUI();

		HotKeyManager.Escmanger.Remove(Esc);
	}

	#endregion

	#region private

	/// <summary>
	/// 拍照與裁切圖片的元件
	/// </summary>
	private PhotoTaker mPhotoTaker;

	/// <summary>
	/// 目前要更動的所有頭像部件
	/// </summary>
	private List<Image> mMyHeadIconImage = new List<Image>();

	/// <summary>
	/// 告知畫面中止與否的回調Delegate
	/// </summary>
	private Action<bool> mUploadingDone;

	/// <summary>
	/// 得到AccessKey後進行動作
	/// </summary>
	private void ReciveAccessKey(object _obj)
	{
		SFacePhotoAccessKeyResponse resp = _obj as SFacePhotoAccessKeyResponse;
		// A response of the wrong type skips HandleError, so no message box appears; the log and
		// the failed callback still run.
		if (resp != null && HandleError(resp.getErrorCode()))
		{
			string accessKey = resp.getAccessKey();
			string customImgFileName = resp.getUploadImageName();

			ResourceCenter.instance.UploadImg(accessKey, customImgFileName, mPhotoTaker.GetFinalImageData(), DoneCallback);
		}
		else
		{
			Debuger.LogError("取得上傳圖片的AccessKey失敗");
			DoneCallback(false);
		}
	}

	/// <summary>
	/// 當上傳圖片完畢
	/// </summary>
	private void DoneCallback(bool _success, string _fileName = "")
	{
		// The callback runs before icons change and before IsUploading is cleared, so the caller
		// still sees IsUploading as true inside it.
		if (mUploadingDone != null)
			mUploadingDone(_success);

		if (_success)
		{
			// For example, a file name "abc.png" gives FacePhoto "customabc.png"; with the default
			// empty name it becomes just "custom".
			ChangeAllHeadIcon(string.Format("{0}{1}", "custom", _fileName));
		}

		IsUploading = false;
	}

	/// <summary>
	/// 當按下返回時
	/// </summary>
	private void Esc()
	{
		//頭像選擇界面關閉音效
		AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0f, 0.8f);
		// The close sound plays before the screen is hidden.
		UIManager.instance.HideUI<PhotoTakerUI>();
	}

	#endregion
}
