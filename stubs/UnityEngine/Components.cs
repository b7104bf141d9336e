// Stand-in for Unity's built-in components and assets: rendering state (nothing is drawn),
// animator parameters, camera, audio state (no sound), and plain 2D physics (boxes, triggers).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        // A blank clip ends as soon as it starts; a looping one plays until stopped.
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = loop;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class ParticleSystem : Component
    {
        public Color StartColor = Color.white;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxGradient startColor
            {
                get { return new MinMaxGradient { Color = system.StartColor }; }
                set { system.StartColor = value.Color; }
            }
        }

        public struct MinMaxGradient
        {
            public Color Color;

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient { Color = color };
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get { return transform.position; }
        }

        public void MovePosition(Vector2 target)
        {
            transform.position = target;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size
        {
            get { return Vector2.zero; }
        }

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = (Vector2)transform.position + offset;
            Vector2 b = (Vector2)other.transform.position + other.offset;
            // Overlap is a box test on centres: two shapes touch when twice the centre gap is
            // under the summed sizes on both axes, ignoring rotation and scale. A
            // CapsuleCollider2D therefore counts as a full rectangle, unlike Unity's rounded
            // capsule. For two 1×1 boxes 0.9 apart in x, 1.8 < 2, so they overlap; at exactly 1.0
            // apart they do not.
            return Math.Abs(a.x - b.x) * 2f < Size.x + other.Size.x && Math.Abs(a.y - b.y) * 2f < Size.y + other.Size.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1f);

        internal override Vector2 Size
        {
            get { return size; }
        }
    }
}
