// Stand-in for the Unity engine's assets and built-in components that the game's scripts use.
// Nothing is drawn or heard: a sound or an animation trigger writes a line saying what it did.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>A blank placeholder of the given size.</summary>
        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds.size = new Vector3(width, height, 0f);
        }

        public Bounds bounds;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetTrigger(string name) => Console.WriteLine("Animator of " + gameObject.name + ": trigger " + name);
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine("AudioSource of " + gameObject.name + " plays " + clip?.name);
    }

    public class Collider : Component
    {
    }

    /// <summary>An axis-aligned box around the object's position; rotation is ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size;
    }

    public class Camera : Component
    {
        public float orthographicSize;
        public float aspect;
    }
}
