// Stand-in for the Unity engine: assets and engine components that only keep state (sprites, audio, 2D bodies and
// colliders), animators that play the host's states, and Physics2D's overlap query (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class Texture : Object { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>Plays its clip for the clip's length in scaled time.</summary>
    public class AudioSource : Behaviour
    {
        [NonSerialized] double playsUntil = -1;

        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => Engine.now < playsUntil;

        public void Play() => playsUntil = clip is null ? -1 : Engine.now + clip.length;
        public void Pause() => playsUntil = -1;
    }

    /// <summary>Plays the states the host registered (Engine.RegisterState); any other state is only recorded.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] string playing;
        [NonSerialized] float played;

        /// <summary>The last state played (for the host and tests).</summary>
        public string LastState;

        public void Play(string stateName)
        {
            LastState = stateName;
            playing = Engine.states.ContainsKey(stateName) ? stateName : null;
            played = 0f;
        }

        /// <summary>Each frame while enabled and active: the playing state sets the object for the time played so far.</summary>
        internal void Sample(float deltaTime)
        {
            if (playing == null)
                return;
            var (length, sample) = Engine.states[playing];
            played = Math.Min(played + deltaTime, length);
            sample(gameObject, played / length);
            if (played >= length)
                playing = null;
        }

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Animation : Behaviour { }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyConstraints2D constraints { get; set; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class PolygonCollider2D : Collider2D { }

    public static class Physics2D
    {
        /// <summary>Enabled colliders on active objects of the masked layers within radius of the point
        /// (a collider counts as a point at its object's position, plus the radius of a circle collider).</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            lock (Engine.Sync)
            {
                var found = new List<Collider2D>();
                foreach (var g in Engine.objects)
                    if ((layerMask & 1 << g.layer) != 0 && g.InScene && g.activeInHierarchy)
                        foreach (var c in g.components)
                            if (c is Collider2D collider && collider.enabled)
                            {
                                Vector2 p = g.transform.position;
                                float reach = radius + (collider is CircleCollider2D circle ? circle.radius : 0f);
                                float dx = p.x - point.x, dy = p.y - point.y;
                                if (dx * dx + dy * dy <= reach * reach)
                                    found.Add(collider);
                            }
                return found.ToArray();
            }
        }
    }
}
