// A plain stand-in for Unity engine types (not Unity itself): only the members that the game's
// scripts and the example call. Nothing is drawn or heard; what was set or played is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public class Canvas : Component
    {
        public float scaleFactor = 1;
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    /// <summary>Keeps the parameters that were set; a trigger reads as true once set.</summary>
    public class Animator : Component
    {
        private Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public void SetTrigger(string name) { parameters[name] = true; }

        /// <summary>
        /// A trigger set here stays true until SetBool overwrites it, whereas in Unity a transition
        /// that uses a trigger resets it.
        /// </summary>
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }

        internal override Component CopyFor(GameObject owner)
        {
            Animator copy = (Animator)base.CopyFor(owner);
            copy.parameters = new Dictionary<string, bool>(parameters);
            return copy;
        }
    }

    /// <summary>Keeps the clips played, in order.</summary>
    public class AudioSource : Component
    {
        public List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// Nothing is heard: the clip is only appended to played, a list Unity's AudioSource does
        /// not have.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }

        internal override Component CopyFor(GameObject owner)
        {
            AudioSource copy = (AudioSource)base.CopyFor(owner);
            copy.played = new List<AudioClip>(played);
            return copy;
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class SerializeField : Attribute { }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
