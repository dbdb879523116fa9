// Stand-in for the Unity engine's components and assets (Camera, AudioSource, Animator,
// SpriteRenderer, Collider2D, Texture2D, Sprite): only what the game's scripts call. Nothing is
// drawn or heard; a sound or an animation prints one line, and a clip moves its object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic, 5 units from the centre to the top of the view.</summary>
    public class Camera : Behaviour
    {
        const float halfHeight = 5f;
        public float aspect = 16f / 9f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / (2 * halfHeight * aspect) + 0.5f, (p.y - c.y) / (2 * halfHeight) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - 0.5f) * 2 * halfHeight * aspect, c.y + (p.y - 0.5f) * 2 * halfHeight, c.z + p.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine("[sound] " + name + " plays " + clip?.name);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + name + " plays " + clip?.name);
    }

    public class Animator : Behaviour
    {
        /// <summary>Host side: where each trigger's clip leaves the object, once it has played.</summary>
        public Dictionary<string, Vector3> clips = new Dictionary<string, Vector3>();
        public float clipLength = 0.5f;

        public void SetTrigger(string name)
        {
            Console.WriteLine("[animation] " + this.name + " " + name);
            if (clips.TryGetValue(name, out var end)) Host.After(clipLength, () => transform.localPosition = end);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
        public bool enabled = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum TextureFormat { BGRA32 }

    /// <summary>Keeps a PNG's bytes and reads its size from the header.</summary>
    public class Texture2D : Object
    {
        byte[] png;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        public bool LoadImage(byte[] data)
        {
            if (!PngSize(data, out int w, out int h)) return false;
            png = data;
            width = w;
            height = h;
            return true;
        }

        public byte[] EncodeToPNG() => png;

        internal static bool PngSize(byte[] data, out int width, out int height)
        {
            width = height = 0;
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }
}
