// The host's part of the levels: which objects, scripts, prefabs and blank placeholder art each
// level has, built from code as the engine would load it from a scene.
using System;
using System.Reflection;
using UnityEngine;

public static class Levels
{
    /// <summary>Registers every level's builder with the engine.</summary>
    public static void Register()
    {
        Engine.levels["title"] = Title;
    }

    /// <summary>Gives every unset art, sound and skin field of a script a blank placeholder named after the field.</summary>
    public static T Art<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(f.Name));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name, 1));
            else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material(f.Name));
            else if (f.FieldType == typeof(GUISkin)) f.SetValue(script, new GUISkin { name = f.Name });
        }
        return script;
    }

    /// <summary>A list of placeholder textures named after their field and index.</summary>
    public static Texture2D[] Textures(string name, int count)
    {
        var list = new Texture2D[count];
        for (int i = 0; i < count; i++) list[i] = new Texture2D(name + "_" + i);
        return list;
    }

    static Camera MainCamera()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        return cam.AddComponent<Camera>();
    }

    static void Title()
    {
        Camera cam = MainCamera();
        var title = cam.gameObject.AddComponent<TITLE_SCREEN>();
        title.maincam = cam;
        title.sprites_characters = Textures("sprites_characters", 4);
        Art(title);

        var music = new GameObject("GLOBAL_MUSIC");
        music.AddComponent<AudioSource>();
        music.AddComponent<GLOBAL_MUSIC>().song = new[] { new AudioClip("song_0", 120), new AudioClip("song_1", 150), new AudioClip("song_2", 90) };

        new GameObject("KONG_API").AddComponent<KONG_API>();
    }
}
