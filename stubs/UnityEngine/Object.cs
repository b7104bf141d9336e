// Stand-in for Unity (UnityEngine.Object): names, destruction and Unity's null semantics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        internal bool IsDestroyed;

        public string name
        {
            get { return this is Component component ? component.gameObject.name : objectName; }
            set { if (this is Component component) component.gameObject.name = value; else objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.IsDestroyed;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsDestroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Returns only the name, whereas Unity's ToString adds the type in parentheses after
            // it.
            return name;
        }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Host.Destroy(obj);
            }
        }

        /// <summary>
        /// For an object below the root, this marks its whole root tree as kept, whereas Unity
        /// keeps only root objects and logs a warning for the others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target is Component component ? component.gameObject : target as GameObject;
            if (gameObject != null)
            {
                gameObject.transform.Root.gameObject.KeptOnLoad = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Host.ActiveObjects())
            {
                T found = gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Only a GameObject or a Component can be cloned here, because any other Object fails the
        /// cast below, whereas Unity also copies assets such as materials.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (!original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original is Component component ? component.gameObject : (GameObject)original;
            GameObject clone = Prefabs.Clone(source);
            return original is Component ? clone.GetComponent(original.GetType()) : clone;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }
    }

    // Instantiate: clones a tree with its components and points the clone's references into
    // the original tree at their copies; fields are copied as Unity serializes them.
    internal static class Prefabs
    {
        public static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component original && !(original is Transform))
                {
                    CopyFields(original, pair.Value, map);
                }
            }
            if (root.activeSelf)
            {
                root.activeSelf = false;
                root.SetActive(true);
            }
            return root;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            clone.activeSelf = false;
            clone.tag = source.tag;
            map[source] = clone;
            map[source.transform] = clone.transform;
            if (parent != null)
            {
                clone.transform.SetParent(parent);
            }
            // Only local position and scale reach the clone here, whereas Unity's copy also keeps
            // the local rotation.
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component component in source.Components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                clone.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform)
            {
                CloneTree(child.gameObject, clone.transform, map);
            }
            clone.activeSelf = source.activeSelf;
            return clone;
        }

        private static void CopyFields(object original, object copy, Dictionary<Object, Object> map)
        {
            for (Type type = original.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    bool serialized = (field.IsPublic && !field.IsDefined(typeof(NonSerializedAttribute), false)) || field.IsDefined(typeof(SerializeField), false) || type == typeof(Behaviour);
                    if (serialized && TryCopy(field.GetValue(original), field.FieldType, map, out object value))
                    {
                        field.SetValue(copy, value);
                    }
                }
            }
        }

        private static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            // A null field stays null in the copy, whereas Unity's copy turns a null array, list
            // or serializable class field into an empty instance.
            if (value == null || value is string || type.IsPrimitive || type.IsEnum)
            {
                return true;
            }
            // A struct is copied only when its type is in UnityEngine, so any other struct field
            // keeps its default in the clone, whereas Unity also copies the game's own
            // serializable structs.
            if (value is ValueType)
            {
                return type.Namespace == typeof(Object).Namespace;
            }
            if (value is Object obj)
            {
                copy = map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                return true;
            }
            if (value is Array array)
            {
                var newArray = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    TryCopy(array.GetValue(i), type.GetElementType(), map, out object element);
                    newArray.SetValue(element, i);
                }
                copy = newArray;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (object item in (System.Collections.IList)value)
                {
                    TryCopy(item, type.GetGenericArguments()[0], map, out object element);
                    list.Add(element);
                }
                copy = list;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.Namespace.StartsWith("System"))
            {
                copy = Activator.CreateInstance(type);
                CopyFields(value, copy, map);
                return true;
            }
            return false;
        }
    }
}
