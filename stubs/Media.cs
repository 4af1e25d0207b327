// Stand-in for the Unity engine's renderers, audio, camera and physics components. Plain: nothing is
// drawn or heard; they hold their values. Audio clips end when their length has passed; a Rigidbody's
// velocity moves its object (Engine.cs); a Collider is a sphere whose radius the builder sets.
using System;

namespace UnityEngine
{
    public class Texture : Object { public Texture(string name = "") { this.name = name; } }
    public class Texture2D : Texture { public Texture2D(string name = "") : base(name) { } }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Material(string name = "") { this.name = name; }
        public void SetColor(string property, Color c) => color = c;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int i, Vector3 p) { if (i >= positions.Length) Array.Resize(ref positions, i + 1); positions[i] = p; }
        public void SetWidth(float start, float end) { }
        public void SetColors(Color start, Color end) { }
    }
    public class TrailRenderer : Renderer { public float time, startWidth; }
    public class ParticleSystem : Component
    {
        public bool isPlaying, enableEmission = true;
        public float time;
        /// <summary>Like a one-shot effect: the object ends once its particles have run for duration seconds.</summary>
        public bool autodestruct;
        public float duration;
        internal float born;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
        public void Emit(int count) { }
    }
    public class LensFlare : Behaviour { public float brightness; public Color color; }
    public class Light : Behaviour { public float intensity; public Color color; }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name = "", float length = 1) { this.name = name; this.length = length; }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, playOnAwake;
        float endsAt = -1;
        public bool isPlaying => endsAt >= 0 && (loop || Time.time < endsAt);
        public void Play() { if (clip != null) endsAt = Time.time + clip.length; }
        public void Stop() => endsAt = -1;
        public void PlayOneShot(AudioClip c) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera") is var c && c.Length > 0 ? c[0].GetComponent<Camera>() : null;
        /// <summary>A plain projection around the camera's position: one world unit a pixel, scaled down with the camera's distance.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float scale = 500f / Math.Max(1f, Math.Abs(p.z - c.z));
            return new Vector3(Screen.width / 2f + (p.x - c.x) * scale, Screen.height / 2f + (p.y - c.y) * scale, p.z - c.z);
        }
    }

    public class Rigidbody : Component { public Vector3 velocity; }
    public class Collider : Behaviour { public float radius = 1; public bool isTrigger = true; }

    public static class RenderSettings { public static Material skybox; }
}
