// The start: small builders for the objects an editor would put in scenes and prefabs.
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    internal static class Prefabs
    {
        // A prefab asset is built once, active, and cloned by Instantiate.
        public static void Register(string name, System.Func<GameObject> build)
        {
            // The build runs inside the factory passed to Host, and activation comes only after it
            // returns.
            Host.RegisterPrefab(name, () =>
            {
                GameObject prefab = build();
                prefab.SetActive(true);
                return prefab;
            });
        }
    }

    internal static class Ui
    {
        // A root starts inactive: its scripts wake when the builder activates it, fields wired.
        public static GameObject Node(string name, GameObject parent = null)
        {
            // Every node gets a RectTransform, which LoginScene's joystick cast relies on.
            var node = new GameObject(name, typeof(RectTransform));
            if (parent == null)
            {
                // Only roots are deactivated; children stay active, so they wake with their root.
                node.SetActive(false);
            }
            else
            {
                node.transform.SetParent(parent.transform);
            }
            return node;
        }

        public static Text Label(GameObject parent, string name, string key = null)
        {
            var label = Node(name, parent).AddComponent<Text>();
            if (key != null)
            {
                // Without a key the label is plain Text with no LocalizedText, as for the server
                // preview labels.
                label.gameObject.AddComponent<LocalizedText>().key = key;
            }
            return label;
        }

        public static Image Image(GameObject parent, string name)
        {
            return Node(name, parent).AddComponent<Image>();
        }

        public static Button Button(GameObject parent, string name, string key = null, UnityAction onClick = null)
        {
            var node = Node(name, parent);
            node.AddComponent<Image>();
            var button = node.AddComponent<Button>();
            if (onClick != null)
            {
                // Without onClick the button gets no listener from here.
                button.onClick.AddPersistentListener(onClick);
            }
            // The label is named name + "Label", e.g. "LoginButtonLabel", and its text is what
            // Client matches when finding a button by text.
            Label(node, name + "Label", key);
            return button;
        }

        public static InputField Input(GameObject parent, string name, string placeholderKey = null)
        {
            var input = Node(name, parent).AddComponent<InputField>();
            // Both children are labels; only the placeholder gets a key, e.g.
            // "UsernameInputFieldPlaceholder" and "UsernameInputFieldText".
            input.placeholder = Label(input.gameObject, name + "Placeholder", placeholderKey);
            input.textComponent = Label(input.gameObject, name + "Text");
            return input;
        }

        public static Toggle Toggle(GameObject parent, string name, string key)
        {
            var toggle = Node(name, parent).AddComponent<Toggle>();
            Label(toggle.gameObject, name + "Label", key);
            return toggle;
        }

        public static T Add<T>(GameObject parent, string name) where T : Component
        {
            return Node(name, parent).AddComponent<T>();
        }

        public static SpriteRenderer Sprite(GameObject parent, string name, string sprite)
        {
            var renderer = Node(name, parent).AddComponent<SpriteRenderer>();
            // Resources.Load returns null when no sprite is at that path, leaving the renderer
            // empty.
            renderer.sprite = Resources.Load<Sprite>(sprite);
            return renderer;
        }
    }
}
