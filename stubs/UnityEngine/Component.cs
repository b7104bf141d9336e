// Stand-in for Unity (Component, Behaviour, MonoBehaviour, Transform): components on a GameObject.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool enabledSelf = true;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf != value)
                {
                    enabledSelf = value;
                    Host.EnabledChanged(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awakened;
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition;

        public Vector3 localScale = Vector3.one;

        internal Transform Root
        {
            get { return parent == null ? this : parent.Root; }
        }

        public Vector3 position
        {
            // Position just sums local positions up the chain, ignoring parent rotation and
            // localScale, whereas Unity applies the parent's full transform. A parent scaled 2
            // does not double a child's offset here.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Matches direct children by exact name only, whereas Unity's Transform.Find also
            // accepts a slash-separated path.
            return children.Find(c => c.gameObject.name == name);
        }

        public void SetParent(Transform newParent)
        {
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 worldPosition = position;
            parent?.children.RemoveAll(c => ReferenceEquals(c, this));
            parent = newParent;
            parent?.children.Add(this);
            position = worldPosition;
            if (gameObject.activeInHierarchy != wasActive)
            {
                Host.ActiveChanged(gameObject, !wasActive);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
