using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene of the example and plays it with the example's commands, as the start does.</summary>
public abstract class Scene
{
    // Screen points of the Game scene: a floor point with nothing near, the target, the floor beside
    // the target, and the floor beside the coin item.
    protected const string Floor = "1194 540", Target = "1376 800", BesideTarget = "1334 867", BesideCoin = "1428 259";

    protected static void Load(string level)
    {
        Host.quit = false;
        Scenes.Load(level);
    }

    protected static void Play(params string[] lines)
    {
        foreach (var line in lines) Program.Play(line);
    }

    protected static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
}
