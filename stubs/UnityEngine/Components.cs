// Stand-in for Unity's built-in components (GUI, animation, audio, particles, rendering, physics): only the members the
// scripts call, with the plain behaviour of ../shared/engine.md. Renders and plays nothing: a sound is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5F, 0.5F, 0.5F, 1F);
        public Rect pixelInset;
        public Texture texture;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }
    }

    public class AnimationState
    {
        public float time;
        internal float length = 1F;
        internal bool playing;
    }

    /// <summary>A clip plays for its length, then stops.</summary>
    public class Animation : Behaviour
    {
        internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

        public bool isPlaying => states.Values.Any(s => s.playing);

        public bool IsPlaying(string name) => this[name].playing;

        public void Play(string name)
        {
            AnimationState state = this[name];
            foreach (AnimationState other in states.Values.Where(s => s != state))
            {
                other.playing = false;
            }
            if (!state.playing)
            {
                state.time = 0F;
                state.playing = true;
            }
        }

        public void CrossFade(string name) => Play(name);

        public void CrossFade(string name, float fadeLength) => Play(name);

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState s in states.Values.Where(s => s.playing))
            {
                s.time += deltaTime;
                s.playing = s.time < s.length;
            }
        }

        internal override void Copied() =>
            states = states.ToDictionary(kv => kv.Key, kv => new AnimationState { time = kv.Value.time, length = kv.Value.length, playing = kv.Value.playing });
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    /// <summary>Alive from Play until its duration passes or Stop.</summary>
    public class ParticleSystem : Component
    {
        internal float duration = 1F, left;

        public void Play() => left = duration;

        public void Stop() => left = 0F;

        public bool IsAlive() => left > 0F;
    }

    public class Renderer : Behaviour
    {
        internal bool seen;
    }

    /// <summary>Sees a box around its position.</summary>
    public class Camera : Behaviour
    {
        internal Vector3 size;
    }

    public class Collision
    {
    }

    /// <summary>A box around its object. Solid means enabled and not a trigger.</summary>
    public class Collider : Behaviour
    {
        internal Vector3 size = new Vector3(1, 1, 1);
        internal bool isTrigger;

        internal bool Solid => enabled && !isTrigger;

        internal bool Overlaps(Vector3 at, Collider other) => Overlaps(at, size, other.transform.position, other.size);

        internal static bool Overlaps(Vector3 a, Vector3 aSize, Vector3 b, Vector3 bSize)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(a[axis] - b[axis]) >= (aSize[axis] + bSize[axis]) / 2 - 0.0001F)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Moves one axis at a time, stopping at the face of a solid box; true when it stopped going down.</summary>
        internal bool Sweep(Vector3 motion)
        {
            Vector3 at = transform.position;
            bool stoppedDown = false;
            List<Collider> solids = Engine.Live<Collider>().Where(c => c != this && c.Solid && !Overlaps(at, c)).ToList();
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 next = at;
                next[axis] += motion[axis];
                foreach (Collider c in solids.Where(c => Overlaps(next, c)))
                {
                    float face = c.transform.position[axis] + (c.size[axis] + size[axis]) / 2 * (motion[axis] > 0 ? -1 : 1);
                    next[axis] = face;
                    stoppedDown |= axis == 1 && motion[axis] < 0;
                }
                at = next;
            }
            transform.position = at;
            return stoppedDown;
        }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        public void Move(Vector3 motion) => isGrounded = Sweep(motion);
    }

    /// <summary>Falls at 9.81 until it lands on a solid box.</summary>
    public class Rigidbody : Component
    {
        internal float fallSpeed;
        internal bool landed;
    }
}
