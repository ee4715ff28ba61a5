// Stand-in for Unity's built-in components (renderers, audio, particles, physics, animator, UI) and scene manager: they keep their fields; nothing is drawn, sounded or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public SpriteMaskInteraction maskInteraction;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public float startWidth = 1, endWidth = 1;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < points.Length) points[index] = position;
            else Debug.LogError("LineRenderer.SetPosition index out of bounds!");
        }
        public Vector3 GetPosition(int index) => points[index];
        internal override Component Copy()
        {
            var c = (LineRenderer)base.Copy();
            c.points = (Vector3[])points.Clone();
            return c;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying here and nothing clears it but Stop; in Unity isPlaying turns
        /// false once a non-looping clip has played out.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public bool useAutoMass;
    }

    // A box is its size centred on the object's position; a 2D box spans every depth.
    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Size => Vector3.one;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size => size;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Size => new Vector3(1, 1, float.PositiveInfinity);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector3 Size => new Vector3(size.x, size.y, float.PositiveInfinity);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    /// <summary>
    /// The direction is ignored here, so a cast returns only what covers the origin; Unity casts
    /// along the direction and can hit colliders beyond it.
    /// </summary>
    public static class Physics2D
    {
        // The ray goes into the screen, so it hits the 2D collider that holds the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = (Collider2D)Engine.Pick(origin, true), point = origin };
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationEvent { }

    public class Animation : Behaviour
    {
        public bool isPlaying;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime, length;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    // Plays the controller's first clip: its time grows by speed x dt while one of its bools is true.
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        internal float time;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        AnimationClip Clip => runtimeAnimatorController?.animationClips.FirstOrDefault();
        /// <summary>
        /// Bools only gate time here, since any true one advances the first clip, while Unity moves
        /// between states through the controller's transitions.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { length = Clip ? Clip.length : 0, normalizedTime = Clip ? time / Clip.length : 0 };
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
            Clip ? new[] { new AnimatorClipInfo { clip = Clip } } : new AnimatorClipInfo[0];
        internal void Advance(float dt) { if (bools.ContainsValue(true)) time += speed * dt; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    // A load happens at the end of the frame (see Engine).
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static Scene GetActiveScene() => Engine.active;
    }
}
