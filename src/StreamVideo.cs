/*
 * Plays a video into a RawImage through a VideoPlayer and an AudioSource added at runtime. The
 * coroutine sets the player up for URL playback with audio routed to the AudioSource and waits
 * frame by frame until preparation finishes. It then assigns the output texture, starts both and
 * logs the whole-second playback time every frame until playback stops.
 * Application.runInBackground keeps the player running when the app loses focus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class StreamVideo : MonoBehaviour
{
    public RawImage image;
    public VideoClip videoToPlay;

    private VideoPlayer videoPlayer;
    private VideoSource videoSource;

    public string VideoURL;

    AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
        Application.runInBackground = true;
        StartCoroutine(playVideo());
    }
    IEnumerator playVideo()
    {
        videoPlayer = gameObject.AddComponent<VideoPlayer>();
        audioSource = gameObject.AddComponent<AudioSource>();
        videoPlayer.playOnAwake = false;
        audioSource.playOnAwake = false;
        // The AudioSource stays silent until it is started together with the video after
        // preparation.
        audioSource.Pause();
        videoPlayer.source = VideoSource.Url;
        videoPlayer.url = VideoURL;
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        // Audio track 0 feeds the added AudioSource, which is why that source is played alongside
        // the video.
        videoPlayer.SetTargetAudioSource(0, audioSource);
        videoPlayer.clip = videoToPlay;
        videoPlayer.Prepare();
        while (!videoPlayer.isPrepared)
        {
            yield return null;
        }
        Debug.Log("Done Preparing Video");
        // The player's texture is assigned only after preparation has finished.
        image.texture = videoPlayer.texture;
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
    // Update is called once per frame
    void Update()
    {

    }
}
