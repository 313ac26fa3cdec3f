// Stand-in for Unity's built-in components and assets (Camera, Rigidbody, Collider, Light, AudioSource,
// Texture2D, Sprite, WWW): nothing is drawn, simulated or played; they hold what the scripts set.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox, SolidColor }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags;
        public Color backgroundColor;

        public static Camera main
        {
            get
            {
                foreach (var g in PlayerLoop.objects)
                    if (g.CompareTag("MainCamera") && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public class Light : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool playOnAwake;
        public void Play() => Console.WriteLine(name + " sound plays");
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "Sprite" };
    }

    // Reached only when signed in, which never happens here.
    public class WWW
    {
        public WWW(string url) { }
        public void LoadImageIntoTexture(Texture2D texture) { }
    }
}
