// Stand-in for the Unity engine (not Unity itself): the built-in components and assets that the
// scripts use. Sprites and clips are blank placeholders with a name; a sound prints its name.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float aspect;

        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            if (AudioListener.volume > 0 && clip != null)
                Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

// The scripts keep their using directives for these namespaces; each needs a type to exist.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
