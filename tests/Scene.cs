// Test helpers: build objects in the stand-in scene and read what the game logged.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    public static T Make<T>(string name = null) where T : Component, new() =>
        new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    public static GameObject Obj(string name = "object") => new GameObject(name);

    public static Text Label() => Make<Text>();

    // Gives every GameObject field of the component a new object of the field's name, shown or not.
    public static T Panels<T>(T component, bool shown) where T : Component
    {
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject))
            {
                var panel = Obj(field.Name);
                panel.SetActive(shown);
                field.SetValue(component, panel);
            }
        return component;
    }

    // Starts a test: a fresh host, with every logged line collected.
    public static List<string> Fresh()
    {
        Host.Reset();
        var log = new List<string>();
        Application.logMessageReceived += (condition, stack, type) => log.Add(condition);
        return log;
    }

    public static void Seconds(float seconds) => Host.Step((int)System.Math.Ceiling(seconds * 60));
}
