// Stand-in for the Unity engine (not the engine itself): the components the game's scripts touch,
// each with only the members they use, plus the size of a collider for the host's pointer.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>Screen x, y map one to one onto world x, y; z is kept.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    /// <summary>An axis-aligned box of size around the object's world position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        internal bool Holds(Vector3 point)
        {
            Vector3 c = transform.position;
            return System.Math.Abs(point.x - c.x) <= size.x / 2 && System.Math.Abs(point.y - c.y) <= size.y / 2;
        }
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Collider
    {
        public bool OverlapPoint(Vector2 point) { return enabled && gameObject.activeInHierarchy && Holds(point); }
    }

    public class Collision2D { }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
