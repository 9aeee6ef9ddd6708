// Stand-in for the game's Preload, Game and PACHISLOT scenes (scenes are not written): loading "Preload" puts in the
// scene the PreloadManager (with its progress bar and text) that loads the next scene, loading "Game" the
// GameSceneManager that loads the game's prefab (PreloadManager.LoadSceneToPrefabGame) under the UI root, loading
// "PACHISLOT" that game's machine and screen (PachislotScene). The lobby's scene ("Lobby") holds nothing its code looks
// for; the start scene's canvas stays across them all.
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
        else if (scene.name == "PACHISLOT")
        {
            PachislotScene.Load();
        }
    }
}
