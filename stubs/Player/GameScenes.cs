// Stand-in for the game's Preload and Game scenes (scenes are not written): loading "Preload" puts in the scene the
// PreloadManager (with its progress bar and text) that loads the next scene, loading "Game" the GameSceneManager that
// loads the game's prefab (PreloadManager.LoadSceneToPrefabGame) under the UI root. The start scene's canvas stays
// across them.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameScenes
{
    public static void Fill(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Preload")
        {
            EngineLoop.NewPlaceholder("Preload").AddComponent<PreloadManager>();
        }
        else if (scene.name == "Game")
        {
            var game = EngineLoop.NewPlaceholder("Game").AddComponent<GameSceneManager>();
            typeof(GameSceneManager).GetField("m_Parent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, GameMain.instance.m_RootTrans);
        }
    }
}
