// Stand-in for the Unity engine (UnityEngine): animation, sound, renderers, text meshes, textures and the
// attributes and enums that the scripts name. Clips are blank named placeholders; nothing is played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }
    public enum PlayMode { StopSameLayer, StopAll }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TextureFormat { RGB24 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>The last clip played over the source's own, and how many have been.</summary>
        public AudioClip oneShot { get; private set; }
        public int oneShots { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip)
        {
            oneShot = clip;
            oneShots++;
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    /// <summary>One clip plays at a time; a state is made for any clip name asked for.</summary>
    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip that plays, if any: the host shows it.</summary>
        public string playing { get; private set; }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            playing = animation;
            return true;
        }

        public void Stop(string name) { if (playing == name) playing = null; }

        public bool IsPlaying(string name) { return playing == name; }

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.states = new Dictionary<string, AnimationState>();
            return copy;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public readonly int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>The screen is blank, so the texture keeps its blank pixels.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }
    }
}
