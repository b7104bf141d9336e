// The start: plays the Unity player's part. It registers the scenes and prefabs, loads the
// first scene, runs the frames, and turns typed commands into the player's input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Client
    {
        /// <summary>
        /// Returned as help whenever Execute can't match a command word with the word count it
        /// needs.
        /// </summary>
        public const string Commands = "Commands: type NAME TEXT, click NAME, key KEY, hold KEY|NAME SECONDS, scroll AMOUNT, stick X Y SECONDS, pinch AMOUNT, wait SECONDS, quit";

        // How long a command's effects (and the servers' answers) are given before the screen prints.
        private const float Settle = 0.3f;

        /// <summary>
        /// A null path keeps Application's default data folder.
        /// </summary>
        public static void Start(string persistentDataPath = null)
        {
            if (persistentDataPath != null)
            {
                Application.persistentDataPath = persistentDataPath;
            }
            // The scene builders and prefabs are registered before scene 0 is loaded, so its
            // builder exists when LoadScene asks for it.
            LoginScene.Register();
            WorldScenes.Register();
            Windows.Register();
            SceneManager.LoadScene(0);
            Host.RunFor(1.5f);
        }

        public static bool Quit
        {
            get { return Host.QuitRequested; }
        }

        public static string Screen()
        {
            return ScreenText.Print();
        }

        public static string Execute(string line)
        {
            // At most three words, empty ones dropped; the third keeps the rest of the line, so
            // "hold Space 2" gives hold, Space, 2.
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string command = words.FirstOrDefault();
            if ((command == "click" || command == "hold" || command == "type") && words.Length == 3)
            {
                // a control's text may hold spaces: click takes the rest of the line, hold all but
                // the time, type the longest start that names a control
                string rest = line.Trim().Substring(command.Length).Trim();
                // Example: "type UsernameInputField my name" tries "UsernameInputField my", finds
                // nothing, backs up a space, finds "UsernameInputField", and leaves "my name" as
                // the text.
                int end = command == "click" ? rest.Length : rest.LastIndexOf(' ');
                while (command == "type" && end > 0 && Find(rest.Substring(0, end)) == null)
                {
                    end = rest.LastIndexOf(' ', end - 1);
                }
                // When no split point is left the first split stands; for click the empty tail is
                // dropped, leaving two words.
                words = end <= 0 ? words : new[] { command, rest.Substring(0, end), rest.Substring(end).Trim() }.Where(w => w.Length > 0).ToArray();
            }
            if (command == "quit")
            {
                Application.Quit();
                return string.Empty;
            }
            // Wait gives no input, it only lets the frames run for the given time.
            if (command == "wait" && words.Length == 2)
            {
                Host.RunFor(Seconds(words[1]));
                return Screen();
            }
            if (command == "scroll" && words.Length == 2)
            {
                Host.Scroll(Seconds(words[1]));
                Host.RunFor(Settle);
                return Screen();
            }
            // Needs "stick X Y SECONDS": the third word must hold exactly two parts, Y and the
            // time.
            if (command == "stick" && words.Length == 3 && words[2].Split(' ').Length == 2)
            {
                // the on-screen stick, pushed in a direction for the time, then let go
                var joystick = UnityEngine.Object.FindObjectOfType<Joystick>();
                if (joystick == null)
                {
                    return "Nothing called Joystick on the screen.";
                }
                string[] rest = words[2].Split(' ');
                // Example: "stick 1 0 0.5" pushes right for half a second, then centres the stick.
                joystick.Push(Seconds(words[1]), Seconds(rest[0]));
                Host.RunFor(Seconds(rest[1]));
                joystick.Push(0f, 0f);
                Host.RunFor(Settle);
                return Screen();
            }
            if (command == "pinch" && words.Length == 2)
            {
                Host.Pinch(Seconds(words[1]));
                Host.RunFor(Settle);
                return Screen();
            }
            // Also catches a known command given with too few words, such as a bare "wait".
            if (words.Length < 2 || (command != "type" && command != "click" && command != "key" && command != "hold"))
            {
                return Commands;
            }
            GameObject target = Find(words[1]);
            KeyCode key;
            // Key names parse case-insensitively, so "space" gives KeyCode.Space; for hold a name
            // that parses as a key wins over a control of the same name.
            bool isKey = Enum.TryParse(words[1], true, out key);
            if (command == "key" && isKey)
            {
                Host.PressKey(key);
            }
            else if (command == "hold" && words.Length == 3 && (isKey || target != null))
            {
                Hold(isKey ? (GameObject)null : target, key, Seconds(words[2]));
            }
            else if (target == null || command == "key" || command == "hold")
            {
                return $"Nothing called {words[1]} on the screen.";
            }
            else if (command == "click")
            {
                Host.Click(target);
            }
            else
            {
                // Type without text sets the control to an empty string.
                Type(target, words.Length == 3 ? words[2] : string.Empty);
            }
            Host.RunFor(Settle);
            return Screen();
        }

        private static float Seconds(string text)
        {
            // Invariant culture, so times and amounts use a dot, e.g. "0.5"; text that isn't a
            // number throws.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        // A control by its object's name, a button or toggle by the text on it, or an option's
        // slider or checkbox by the option's label.
        private static GameObject Find(string name)
        {
            // The first of the three lookups to find something wins; a configuration item yields
            // its Slider when set, else its Toggle.
            return GameObject.Find(name)
                ?? Host.Objects.FirstOrDefault(o => o.activeInHierarchy && (o.GetComponent<Button>() != null || o.GetComponent<Toggle>() != null) && o.GetComponentInChildren<Text>()?.text == name)
                ?? Host.Objects.Select(o => o.GetComponent<UI.WindowContent.ConfigurationContentItem>())
                    .Where(o => o != null && o.gameObject.activeInHierarchy && o.Label.GetComponent<Text>().text == name)
                    .Select(o => o.Slider != null ? o.Slider : o.Toggle).FirstOrDefault();
        }

        /// <summary>
        /// A null target means the key path, so a key name is held rather than a control pressed.
        /// </summary>
        private static void Hold(GameObject target, KeyCode key, float seconds)
        {
            if (target == null)
            {
                Host.HoldKey(key);
                Host.RunFor(seconds);
                Host.ReleaseKey(key);
            }
            else
            {
                Host.PointerDown(target);
                Host.RunFor(seconds);
                Host.PointerUp(target);
            }
        }

        private static void Type(GameObject target, string text)
        {
            // A dropdown takes an option by its text, else the text as an index: "type
            // LanguageDropdown 2" with no option named "2" selects index 2. A target with none of
            // these three components is left as it is.
            if (target.GetComponent<Dropdown>() is Dropdown dropdown)
            {
                int option = dropdown.options.FindIndex(o => o.text == text);
                Host.Invoke(() => dropdown.value = option < 0 ? int.Parse(text) : option);
            }
            else if (target.GetComponent<Slider>() is Slider slider)
            {
                Host.Invoke(() => slider.value = Seconds(text));
            }
            else if (target.GetComponent<InputField>() is InputField input)
            {
                input.Select();
                input.ActivateInputField();
                input.text = text;
            }
        }
    }
}
