using System;
using System.Collections;
using UnityEngine;
using Utility.CommonTool;

/// <summary>
/// Downloads and delayed calls run on CoroutineManager; the returned handle stops them.
/// </summary>
public static class Methods
{
    public static int StartCoroutineWWW(string url, WWWCallBack callback)
    {
        return CoroutineManager.StartCoroutine(() => LoadWWW(url, callback, false));
    }

    /// <summary>
    /// The same download, showing its progress on LoadingUI.
    /// </summary>
    public static void LoadingStartCoroutineWWW(string url, WWWCallBack callback)
    {
        CoroutineManager.StartCoroutine(() => LoadWWW(url, callback, true));
    }

    public static void StopCoroutineWWW(int handle)
    {
        CoroutineManager.Stop(handle);
    }

    public static void StartCoroutineCallMethod(float delay, Action action)
    {
        CoroutineManager.StartCoroutine(() => CallMethod(delay, action));
    }

    static IEnumerator LoadWWW(string url, WWWCallBack callback, bool showProgress)
    {
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            if (showProgress)
            {
                UIManager.instance.GetUI<LoadingUI>().HandleProgress(www.progress);
            }
            yield return null;
        }
        callback(www);
    }

    static IEnumerator CallMethod(float delay, Action action)
    {
        float end = Time.time + delay;
        while (Time.time < end)
        {
            yield return null;
        }
        action();
    }

    /// <summary>
    /// A noise image for a verification code of four digits; the caller draws the digits over it.
    /// </summary>
    public static Sprite CreateCaptchaSprite(out int code, int width, int height)
    {
        code = UnityEngine.Random.Range(1000, 10000);
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        Color[] pixels = new Color[width * height];
        for (int i = 0; i < pixels.Length; i++)
        {
            float grey = UnityEngine.Random.Range(0.6f, 1f);
            pixels[i] = new Color(grey, grey, grey);
        }
        texture.SetPixels(pixels);
        texture.Apply();
        return Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
    }
}
