// Stand-in for the game's start scene (scenes are not written): a placeholder object "Application" holding GameMain
// and the components the game finds on it, the UI canvas with its root, the cheat tool's entry and the chat, and the
// EventSystem; the canvas, its camera and the EventSystem stay when the game loads another scene.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utility.CommonTool;

public static class StartScene
{
    public const string UIRoot = "Canvas";

    public static GameMain Load()
    {
        var canvas = new GameObject(UIRoot);
        canvas.AddComponent<Canvas>().worldCamera = new GameObject("UICamera").AddComponent<Camera>();
        var scaler = canvas.AddComponent<CanvasScaler>();
        var root = new GameObject("UIRoot").AddComponent<RectTransform>();
        root.SetParent(canvas.transform, false);
        var events = new GameObject("EventSystem");
        events.AddComponent<EventSystem>();
        // The canvas (and what it needs) stays when the game loads its other scenes (GameScenes).
        Object.DontDestroyOnLoad(canvas);
        Object.DontDestroyOnLoad(canvas.GetComponent<Canvas>().worldCamera.gameObject);
        Object.DontDestroyOnLoad(events);
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += GameScenes.Fill;
        // The cheat tool's entry button beside the UI root (it opens CheatToolUI while GameSetting.Debuglog is on).
        var cheat = new GameObject("CheatToolEntry");
        cheat.transform.SetParent(canvas.transform, false);
        cheat.AddComponent<Button>().onClick.AddListener(cheat.AddComponent<CheatToolEntry>().SwitchCheatTool);

        // Inactive until its fields are set, so that Awake sees them, as a loaded scene's objects do.
        var app = EngineLoop.NewPlaceholder("Application");
        app.SetActive(false);
        app.AddComponent<CoroutineManager>();
        app.AddComponent<ResourceCenter>();
        app.AddComponent<AudioController>();
        app.AddComponent<MessageHandler>();
        app.AddComponent<DepositMissionManager>();
        app.AddComponent<DepositEventManager>();
        var main = app.AddComponent<GameMain>();
        main.m_Canvas = scaler;
        main.m_RootTrans = root;
        // The chat (ChatMain and its panes; prefab data Prefabs/ChatRoom/ChatMain) sits under the canvas and starts with
        // the lobby, whose screen its Start looks up and binds (the lobby's chat button).
        var chat = Object.Instantiate(Resources.Load<GameObject>("Prefabs/ChatRoom/ChatMain"), canvas.transform, false);
        chat.name = "ChatMain";
        canvas.AddComponent<LobbyStart>().Chat = chat;
        app.SetActive(true);
        return main;
    }
}

// The objects of the scene that start with the lobby: they wake once the lobby screen is up.
public sealed class LobbyStart : MonoBehaviour
{
    public GameObject Chat;

    void Update()
    {
        if (Chat != null && !Chat.activeSelf && UIManager.instance.IsUIExistAndActive<MainStageUI>()) Chat.SetActive(true);
    }
}
