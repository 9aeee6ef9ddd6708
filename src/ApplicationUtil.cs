using UnityEngine;
using UnityEngine.SceneManagement;
using DataMap;

public class ApplicationUtil {

	public static RuntimePlatform platform {
		get {
			#if UNITY_EDITOR
			if (UtilityConfig.GetH5MiscMode() != H5Mode.None)
				return RuntimePlatform.WebGLPlayer;
			else
				return RuntimePlatform.WindowsEditor;
			#else
			return RuntimePlatform.Android;
			#endif
		}
	}

}
