using UnityEngine;
using System.Collections;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the intro clip while the GameMain scene loads, and lets the scene switch in when the clip
/// ends or fails.
/// </summary>
[RequireComponent(typeof(VideoPlayer))]
public class LogoVideoControll : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    public AudioSource audioSource;
    public VideoClip videoClip;

    private AsyncOperation async;
    private WaitForSeconds waitTime = new WaitForSeconds(1f);

    void Awake()
    {
        // Playback starts from OnPreparedCompleted, not on awake, so audio and video start
        // together.
        videoPlayer.playOnAwake = false;
        audioSource.playOnAwake = false;

        // Event registration for getting video events
        videoPlayer.prepareCompleted += OnPreparedCompleted;
        videoPlayer.started += OnStarted;
        videoPlayer.loopPointReached += OnEndReached;
        videoPlayer.errorReceived += OnErrorReceived;

        videoPlayer.source = VideoSource.VideoClip;
        videoPlayer.clip = videoClip;

        // By default, VideoPlayer.audioOutputMode is set to AudioOutputMode.Direct, so we need to change that to AudioOutputMode.AudioSource(if we want to do this via script):
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;

        //  We want to play through one audio channel
        videoPlayer.controlledAudioTrackCount = 1;

        // Enable first channel (default)
        videoPlayer.EnableAudioTrack(0, true);

        // Set first channel to output to the target audio source (default) - Change if needed
        videoPlayer.SetTargetAudioSource(0, audioSource);

        // Start preparing
        videoPlayer.Prepare();
    }

    void Start()
    {
        // PlayVideo is never started here; preparation callbacks drive playback.
        StartCoroutine(LoadGameMain());
    }

    IEnumerator PlayVideo()
    {
        while (!videoPlayer.isPrepared)
        {
            Debug.Log("Preparing Video");
            yield return waitTime;
            // The break leaves after one wait even if the clip is still not prepared.
            break;
        }

        Debug.Log("Done Preparing Video");
        videoPlayer.Play();
        audioSource.Play();
        Debug.Log("Playing Video");

        while (videoPlayer.isPlaying)
        {
            Debug.LogWarning("Video Time: " + Mathf.FloorToInt((float)videoPlayer.time));
            yield return null;
        }
        Debug.Log("Done Playing Video");
    }

    void OnPreparedCompleted(VideoPlayer source)
    {
        Debug.Log("Prepared Done");
        videoPlayer.Play();
        Debug.Log("Playing Video");
    }

    void OnStarted(VideoPlayer source)
    {
        Debug.Log("Playing AudioSource");
        audioSource.Play();
    }

    void OnEndReached(VideoPlayer source)
    {
        Debug.Log("Playing END");
        // Relies on async being set; LoadGameMain starts in Start, so an end or error before then
        // would throw.
        async.allowSceneActivation = true;
    }

    void OnErrorReceived(VideoPlayer source, string message)
    {
        Debug.Log("Playing OnErrorRecv " + message);

        if (videoPlayer.isPlaying)
            videoPlayer.Stop();
        
        async.allowSceneActivation = true;
    }

    IEnumerator LoadGameMain()
    {
        async = SceneManager.LoadSceneAsync("GameMain");        
        // Holds the scene back after it loads, so the intro is not cut off.
        async.allowSceneActivation = false;
        // With activation held, progress stops at 0.9, so this loop exits once loading is done.
        while (async.progress < 0.9f)
        {
            yield return waitTime;
        }

        yield return async;
    }
}
