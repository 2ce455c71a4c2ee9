// A stand-in for the Unity engine: the components that the game's scripts reach, keeping what a player would see and hear.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    // A box centred on its object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }
}
