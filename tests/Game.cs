using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test as a fresh run of the app, as the engine's domain reload does: every static field of
// the game and the stand-ins takes its first value again and every static collection is emptied.
static class Game
{
    static readonly List<(FieldInfo field, object value)> statics = new List<(FieldInfo, object)>();

    static Game()
    {
        foreach (Assembly assembly in new[] { typeof(GameData).Assembly, typeof(GameObject).Assembly })
            foreach (Type type in assembly.GetTypes())
            {
                if (type.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral) statics.Add((f, f.GetValue(null)));
            }
    }

    public static void Reset()
    {
        foreach ((FieldInfo field, object value) in statics)
        {
            if (!field.IsInitOnly) field.SetValue(null, value);
            value?.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
        }
        Scenes.Register();
    }

    // Boot, which loads Menu at the end of its first frame, and Menu's first frame.
    public static void Boot(Action setup = null)
    {
        Reset();
        setup?.Invoke();
        EngineHost.LoadScene("Boot");
        EngineHost.Frames(2);
    }

    public static void GamePlay(Action setup = null)
    {
        Boot(setup);
        EngineHost.LoadScene("GamePlay");
        EngineHost.Frames(2);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // The pointer at a world point (the camera at the origin), then a frame.
    public static void Hold(float x, float y, bool pressed)
    {
        EngineHost.Mouse(400 + x * 100, 640 + y * 100, pressed);
        EngineHost.Frame();
    }

    // Press, a frame, release, a frame, at a world point.
    public static void Click(Vector3 at) { Drag(at, at, 1); }

    public static void Drag(Vector3 from, Vector3 to, int steps)
    {
        Hold(from.x, from.y, true);
        for (int i = 1; i <= steps; i++)
        {
            Vector3 at = Vector3.Lerp(from, to, (float)i / steps);
            Hold(at.x, at.y, i < steps);
        }
    }

    public static object Get(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return f.GetValue(target);
        }
        throw new MissingFieldException(field);
    }

    public static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    public static void NoErrors() { Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Error")); }
}
