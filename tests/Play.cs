using System;
using System.Threading;
using AppodealAds.Unity.Api;
using Firebase.Analytics;
using Firebase.Auth;
using Firebase.Database;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in is one world per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example host's scenes as a player would: a fresh world, frames, taps and contacts.
/// </summary>
public static class Play
{
    public const float Dt = 1f / 60f;

    // The Firebase stand-in's tasks run on the thread pool; on a small machine a starved pool delays them by about
    // half a second, so a wait for something that must not happen would end too early.
    static Play() => ThreadPool.SetMinThreads(8, 8);

    /// <summary>A fresh install: nothing stored anywhere, the scenes registered, then the scene loaded if named.</summary>
    public static void Start(string scene = null)
    {
        Engine.Reset();
        FirebaseAnalytics.Reset();
        FirebaseDatabase.Reset();
        FirebaseAuth.Reset();
        Appodeal.Reset();
        FakeStore.Reset();
        Scenes.Register();
        if (scene != null)
            Engine.LoadScene(scene);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(Dt);
    }

    public static void Seconds(float seconds)
    {
        Frames((int)Math.Ceiling(seconds / Dt));
    }

    /// <summary>Runs frames until the condition holds (sign-in and database chains finish on other threads).</summary>
    public static bool Until(Func<bool> condition, int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition())
                return true;
            Engine.Frame(Dt);
            Thread.Sleep(2);
        }
        return condition();
    }

    /// <summary>Tap at a screen point, then one frame.</summary>
    public static void Tap(float x, float y)
    {
        Engine.Tap(x, y);
        Engine.Frame(Dt);
    }

    /// <summary>A contact between two objects, delivered to each side as the physics would.</summary>
    public static void Contact(GameObject a, GameObject b)
    {
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }
}
