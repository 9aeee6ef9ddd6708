// Stand-in for the game's Preload and Game scenes (scenes are not written): loading "Preload" puts in the scene the
// PreloadManager (with its progress bar and text) that loads the next scene, loading "Game" the GameSceneManager that
// loads the game's prefab (PreloadManager.LoadSceneToPrefabGame). The start scene's canvas stays across them.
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
            EngineLoop.NewPlaceholder("Game").AddComponent<GameSceneManager>();
        }
    }
}
