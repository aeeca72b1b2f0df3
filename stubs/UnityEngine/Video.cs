// Stand-in for the Unity engine: UnityEngine.Video (a player that prepares within a frame and plays in scaled time),
// and the UnityEngine.Profiling namespace.
using System;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public enum VideoAudioOutputMode { None, AudioSource, Direct, APIOnly }

    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        const double UrlLength = 10.0;   // what a url source plays for when no clip is set
        [NonSerialized] int preparedFrame = -1;
        [NonSerialized] double startTime = -1;
        bool audioTrackEnabled;
        AudioSource targetAudioSource;

        public bool playOnAwake { get; set; } = true;
        public VideoSource source { get; set; }
        public string url { get; set; }
        public VideoClip clip { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public Texture texture { get; private set; }

        /// <summary>True from the frame after Prepare.</summary>
        public bool isPrepared => preparedFrame >= 0 && Engine.frameCount > preparedFrame;
        public bool isPlaying => startTime >= 0 && Engine.now - startTime < Length;
        public double time => startTime < 0 ? 0 : Math.Min(Engine.now - startTime, Length);
        double Length => clip is null ? UrlLength : clip.length;

        public void EnableAudioTrack(ushort trackIndex, bool enabled) => audioTrackEnabled = enabled;
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) => targetAudioSource = source;

        public void Prepare()
        {
            if (preparedFrame < 0)
                preparedFrame = Engine.frameCount;
            texture ??= new Texture();
        }

        public void Play()
        {
            Prepare();
            if (!isPlaying)
                startTime = Engine.now;
        }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler { }
}
