// The start: the splash scene (0), the login scene (1) with the managers, canvases, Player and
// camera, and the canvases the code loads from Resources, as an editor would have built them.
using System.Linq;
using Audio;
using Controls;
using Game;
using Localization;
using Login;
using Menu;
using NetworkManagement;
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds scene 0 and scene 1 and registers four canvases built only on request. Every root
    /// comes from Ui.Node, so nothing wakes until Activate is called, after all fields are wired.
    /// </summary>
    internal static class LoginScene
    {
        /// <summary>
        /// Each name becomes an Sfx sound; Build adds the looping "StartScreen" music track, 25
        /// sounds in all.
        /// </summary>
        private static readonly string[] SoundNames =
        {
            "ButtonClick", "EquipArmor", "EquipItem", "FieldCreate", "HouseBuild", "HouseItemPlace", "HouseItemRemove",
            "HouseRemove", "InventoryPaginate", "InventoryTrash", "Joining", "Loot", "MessageError", "Paginate",
            "PortalCreated", "PortalRemoved", "RubiesReceived", "Sow", "TradeBuy", "TradeSell", "UnequipArmor",
            "Watering", "WindowClose", "WindowOpen"
        };

        public static void Register()
        {
            // Scene 0 is a single root holding SplashSequence, activated as soon as it is built.
            Host.RegisterScene(0, () => Activate(Ui.Node("SplashSequence").AddComponent<SplashSequence>().gameObject));
            Host.RegisterScene(1, Build);
            // These four canvases are built through Prefabs.Register, whose factory activates the
            // root once the builder returns.
            Prefabs.Register("AccountCreateCanvas", AccountCreateCanvas);
            Prefabs.Register("TermsAndConditionsCanvas", TermsAndConditionsCanvas);
            Prefabs.Register("CharacterSelectCanvas", CharacterSelectCanvas);
            Prefabs.Register("CharacterDesignerCanvas", CharacterDesignerCanvas);
        }

        // Activated in this order: what GameManager.Awake finds must be awake before it.
        private static void Build()
        {
            // The sound list is set on AudioManager while its node is still inactive, so it is in
            // place when the manager wakes.
            var audio = Ui.Node("AudioManager");
            audio.AddComponent<AudioManager>().Sounds = SoundNames.Select(n => new Sound { Name = n, Type = SoundType.Sfx })
                .Append(new Sound { Name = "StartScreen", Type = SoundType.Music, Loop = true }).ToArray();
            // NetworkManagement is made before the list so LoginCanvas can hand it to both login
            // controllers.
            var network = Ui.Node("NetworkManagement").AddComponent<NetworkManagement.NetworkManagement>();
            // The player is built ahead of the list because DebugCanvas needs a reference to it;
            // it is activated later in the list, after DebugCanvas.
            var player = Characters.Player();

            Activate(
                Ui.Node("EventSystem").AddComponent<EventSystemController>().gameObject,
                audio,
                Ui.Node("LocalizationManager").AddComponent<Localization.Manager>().gameObject,
                network.gameObject,
                Ui.Node("MessageManager").AddComponent<MessageManager>().gameObject,
                Ui.Node("Loader").AddComponent<Loader.Controller>().gameObject,
                Ui.Node("ChannelStatePoll").AddComponent<ChannelStatePoll>().gameObject,
                Ui.Node("NPCDatabase").AddComponent<NPC.NPCDatabase>().gameObject,
                Ui.Node("MerchantDatabase").AddComponent<Merchant.MerchantDatabase>().gameObject,
                LoginCanvas(network),
                LoadingCanvas(),
                Ui.Node("WindowCanvas").AddComponent<WindowFactory>().gameObject,
                MainMenuCanvas(),
                ServerSelectCanvas(),
                TouchControlCanvas(),
                DebugCanvas(player),
                player,
                MainCamera(),
                Ui.Node("GameManager").AddComponent<GameManager>().gameObject);
        }

        /// <summary>
        /// Roots wake one by one in argument order, so the argument order is the order in which
        /// their scripts start.
        /// </summary>
        public static void Activate(params GameObject[] roots)
        {
            foreach (var root in roots)
            {
                root.SetActive(true);
            }
        }

        /// <summary>
        /// Builds the login panel and a Google Play panel side by side under one canvas, plus a
        /// message box, and wires both controllers to both panels and to the shared
        /// NetworkManagement.
        /// </summary>
        private static GameObject LoginCanvas(NetworkManagement.NetworkManagement network)
        {
            var canvas = Ui.Node("LoginCanvas");
            var login = canvas.AddComponent<LoginController>();
            var panel = Ui.Node("LoginPanel", canvas);
            // The third argument is a localization key: Ui.Label puts a LocalizedText holding it
            // on the label.
            Ui.Label(panel, "LoginTitle", "login_title");
            login.UsernameInputField = Ui.Input(panel, "UsernameInputField", "username");
            login.PasswordInputField = Ui.Input(panel, "PasswordInputField", "password");
            // Only these four buttons get listeners here, each calling a LoginController handler.
            Ui.Button(panel, "LoginButton", "login", login.LoginButtonClick);
            Ui.Button(panel, "RegisterButton", "register", login.RegisterButtonClick);
            Ui.Button(panel, "GooglePlayButton", "google_play", login.GooglePlayButtonClick);
            Ui.Button(panel, "QuitButton", "quit", login.QuitButtonClick);

            // Each of the three controllers sits on its own child node, with its toggle or
            // dropdown as a further child.
            var keep = Ui.Add<KeepUserLoggedInToggleController>(panel, "KeepUserLoggedInToggleController");
            keep.KeepUserLoggedInToggle = Ui.Toggle(keep.gameObject, "KeepUserLoggedInToggle", "keep_logged_in");
            // The keep-logged-in toggle starts on; the touch-controls toggle is left at its
            // default.
            keep.KeepUserLoggedInToggle.isOn = true;
            var controls = Ui.Add<ControlsToggleController>(panel, "ControlsToggleController");
            controls.ControlsToggle = Ui.Toggle(controls.gameObject, "ControlsToggle", "enable_touch_controls");
            var language = Ui.Add<LanguageDropdownController>(panel, "LanguageDropdownController");
            // The language controller holds the same two input fields as the LoginController.
            language.UsernameInputField = login.UsernameInputField;
            language.PasswordInputField = login.PasswordInputField;
            // The dropdown is added with no options; none are set here.
            language.Dropdown = Ui.Add<Dropdown>(language.gameObject, "LanguageDropdown");

            // The Google Play panel is a sibling of LoginPanel, not a child, so either can be
            // shown without the other.
            var googlePlay = Ui.Add<GooglePlayLoginController>(canvas, "GooglePlayPanel");
            Ui.Label(googlePlay.gameObject, "GooglePlayTitle", "google_play");
            // The sign-in and back buttons get no listener here; the controller receives them as
            // fields.
            googlePlay.SignInButton = Ui.Button(googlePlay.gameObject, "SignInButton", "google_play_sign_in");
            googlePlay.BackButton = Ui.Button(googlePlay.gameObject, "GooglePlayBackButton", "back");
            googlePlay.LoginController = login;
            googlePlay.NetworkManagement = network;
            googlePlay.LoginPanel = panel;
            googlePlay.GooglePlayPanel = googlePlay.gameObject;

            // The message box label has no key, so it gets no LocalizedText.
            login.MessageBox = Ui.Image(canvas, "MessageBox").gameObject;
            Ui.Label(login.MessageBox, "MessageBoxText");
            login.NetworkManagement = network;
            login.LoginPanel = panel;
            login.GooglePlayPanel = googlePlay.gameObject;
            // Success is a dark green (0, 0.6, 0) and error a dark red (0.8, 0, 0).
            login.ColorSuccess = new Color(0f, 0.6f, 0f);
            login.ColorError = new Color(0.8f, 0f, 0f);
            return canvas;
        }

        // The accept button calls the NetworkManagement of the running game.
        private static GameObject TermsAndConditionsCanvas()
        {
            // This canvas has no controller of its own; the accept button's lambda is its only
            // behaviour.
            var canvas = Ui.Node("TermsAndConditionsCanvas");
            Ui.Label(canvas, "TermsTitle", "terms_title");
            Ui.Label(canvas, "TermsText", "terms_text");
            // GetInstance is looked up at click time, not when the canvas is built.
            Ui.Button(canvas, "AcceptTermsButton", "accept", () => NetworkManagement.NetworkManagement.GetInstance().AcceptTermsAndConditions());
            return canvas;
        }

        /// <summary>
        /// The account form's buttons get no listener here; AccountCreateController receives them
        /// together with the three inputs and the toggle.
        /// </summary>
        private static GameObject AccountCreateCanvas()
        {
            var canvas = Ui.Node("AccountCreateCanvas");
            var account = canvas.AddComponent<AccountCreateController>();
            Ui.Label(canvas, "AccountCreateTitle", "register_title");
            account.UsernameInputField = Ui.Input(canvas, "AccountUsernameInputField", "username");
            // The "Account" prefix keeps these names apart from the login panel's
            // UsernameInputField and PasswordInputField, which a lookup by object name would
            // otherwise mix up.
            account.PasswordInputField = Ui.Input(canvas, "AccountPasswordInputField", "password");
            account.EmailInputField = Ui.Input(canvas, "EmailInputField", "email");
            account.TermsAndConditionsToggle = Ui.Toggle(canvas, "TermsToggle", "terms_accept");
            account.SubmitButton = Ui.Button(canvas, "SubmitButton", "register");
            account.BackButton = Ui.Button(canvas, "AccountBackButton", "back");
            return canvas;
        }

        /// <summary>
        /// The loading canvas is a controller plus one localized "loading" label.
        /// </summary>
        private static GameObject LoadingCanvas()
        {
            var canvas = Ui.Node("LoadingCanvas");
            canvas.AddComponent<Loader.CanvasController>();
            Ui.Label(canvas, "LoadingText", "loading");
            return canvas;
        }

        /// <summary>
        /// None of the menu buttons gets a listener here; MainMenuController receives all five.
        /// </summary>
        private static GameObject MainMenuCanvas()
        {
            var canvas = Ui.Node("MainMenuCanvas");
            var menu = canvas.AddComponent<MainMenuController>();
            menu.ReturnToGameButton = Ui.Button(canvas, "ReturnToGameButton", "return_to_game");
            menu.OptionsButton = Ui.Button(canvas, "OptionsButton", "options");
            menu.StoreButton = Ui.Button(canvas, "StoreButton", "store");
            // The "Menu" prefix keeps this name apart from ServerDisconnectButton and
            // CharacterDisconnectButton; all three show the same "disconnect" text.
            menu.DisconnectButton = Ui.Button(canvas, "MenuDisconnectButton", "disconnect");
            menu.QuitGameButton = Ui.Button(canvas, "QuitGameButton", "quit");
            return canvas;
        }

        /// <summary>
        /// The server preview's four labels carry no key, so they get no LocalizedText.
        /// </summary>
        private static GameObject ServerSelectCanvas()
        {
            var canvas = Ui.Node("ServerSelectCanvas");
            var serverSelect = canvas.AddComponent<ServerSelect.Controller>();
            var preview = Ui.Add<ServerSelect.ServerPreview>(canvas, "ServerPreview");
            preview.ServerName = Ui.Label(preview.gameObject, "ServerName");
            preview.ServerPopulation = Ui.Label(preview.gameObject, "ServerPopulation");
            preview.ServerRegion = Ui.Label(preview.gameObject, "ServerRegion");
            preview.ServerPing = Ui.Label(preview.gameObject, "ServerPing");
            serverSelect.ServerPreview = preview.gameObject;
            // The controller takes the buttons' GameObjects, not their Button components.
            serverSelect.PreviousServerButton = Ui.Button(canvas, "PreviousServerButton", "previous").gameObject;
            serverSelect.NextServerButton = Ui.Button(canvas, "NextServerButton", "next").gameObject;
            serverSelect.ConnectButton = Ui.Button(canvas, "ConnectButton", "connect").gameObject;
            serverSelect.DisconnectButton = Ui.Button(canvas, "ServerDisconnectButton", "disconnect").gameObject;
            return canvas;
        }

        /// <summary>
        /// The preview has a name label and images for the same seven parts as Characters.Body:
        /// eyes, head, hair, body, torso, legs and feet.
        /// </summary>
        private static GameObject CharacterSelectCanvas()
        {
            var canvas = Ui.Node("CharacterSelectCanvas");
            var characterSelect = canvas.AddComponent<CharacterSelect.Controller>();
            var preview = Ui.Add<CharacterSelect.CharacterPreview>(canvas, "CharacterPreview");
            preview.CharacterName = Ui.Label(preview.gameObject, "CharacterName").gameObject;
            preview.Eyes = Ui.Image(preview.gameObject, "Eyes").gameObject;
            preview.Head = Ui.Image(preview.gameObject, "Head").gameObject;
            preview.Hair = Ui.Image(preview.gameObject, "Hair").gameObject;
            preview.Body = Ui.Image(preview.gameObject, "Body").gameObject;
            preview.Torso = Ui.Image(preview.gameObject, "Torso").gameObject;
            preview.Legs = Ui.Image(preview.gameObject, "Legs").gameObject;
            preview.Feet = Ui.Image(preview.gameObject, "Feet").gameObject;
            characterSelect.CharacterPreview = preview.gameObject;
            characterSelect.PreviousCharacterButton = Ui.Button(canvas, "PreviousCharacterButton", "previous").gameObject;
            characterSelect.NextCharacterButton = Ui.Button(canvas, "NextCharacterButton", "next").gameObject;
            characterSelect.PlayButton = Ui.Button(canvas, "PlayButton", "play").gameObject;
            characterSelect.CreateCharacterButton = Ui.Button(canvas, "CreateCharacterButton", "create_character").gameObject;
            characterSelect.DisconnectButton = Ui.Button(canvas, "CharacterDisconnectButton", "disconnect").gameObject;
            return canvas;
        }

        /// <summary>
        /// Two controllers share the root; only three parts are previewed: body, hair and eyes.
        /// </summary>
        private static GameObject CharacterDesignerCanvas()
        {
            var canvas = Ui.Node("CharacterDesignerCanvas");
            canvas.AddComponent<CharacterDesigner.CanvasController>();
            var designer = canvas.AddComponent<CharacterDesigner.Controller>();
            var preview = Ui.Add<CharacterDesigner.CharacterPreview>(canvas, "DesignerPreview");
            // The body's skin path is empty; hair and eyes use "Hair" and "Eyes".
            preview.Body = PreviewPart(preview.gameObject, "PreviewBody", string.Empty);
            preview.Hair = PreviewPart(preview.gameObject, "PreviewHair", "Hair");
            preview.Eyes = PreviewPart(preview.gameObject, "PreviewEyes", "Eyes");
            designer.CharacterPreview = preview.gameObject;
            // The name field's node gets an extra CharacterNameInputField component beside its
            // InputField.
            designer.CharacterNameInputField = Ui.Input(canvas, "CharacterNameInputField").gameObject;
            designer.CharacterNameInputField.AddComponent<CharacterDesigner.CharacterNameInputField>();
            designer.HairOptionPreviousButton = Ui.Button(canvas, "HairPreviousButton", "hair_previous").gameObject;
            designer.HairOptionNextButton = Ui.Button(canvas, "HairNextButton", "hair_next").gameObject;
            designer.EyesOptionPreviousButton = Ui.Button(canvas, "EyesPreviousButton", "eyes_previous").gameObject;
            designer.EyesOptionNextButton = Ui.Button(canvas, "EyesNextButton", "eyes_next").gameObject;
            designer.BodyOptionPreviousButton = Ui.Button(canvas, "BodyPreviousButton", "body_previous").gameObject;
            designer.BodyOptionNextButton = Ui.Button(canvas, "BodyNextButton", "body_next").gameObject;
            designer.ConfirmButton = Ui.Button(canvas, "ConfirmButton", "confirm").gameObject;
            designer.CancelButton = Ui.Button(canvas, "CancelButton", "cancel").gameObject;
            var error = Ui.Add<CharacterDesigner.ErrorMessageController>(canvas, "ErrorMessage");
            error.ErrorMessageText = Ui.Label(error.gameObject, "ErrorMessageText");
            // The error message is a child deactivated here, so it stays hidden when the canvas
            // root is activated.
            error.gameObject.SetActive(false);
            designer.ErrorMessage = error.gameObject;
            return canvas;
        }

        /// <summary>
        /// Each preview part is an Image child with a CharacterPreviewPart that holds its skin
        /// path.
        /// </summary>
        private static GameObject PreviewPart(GameObject parent, string name, string skinPath)
        {
            var part = Ui.Image(parent, name).gameObject;
            part.AddComponent<CharacterDesigner.CharacterPreviewPart>().SkinPath = skinPath;
            return part;
        }

        /// <summary>
        /// Builds a joystick with a hidden background and seven ControlsButtons under one root,
        /// wired into TouchControlsController.
        /// </summary>
        private static GameObject TouchControlCanvas()
        {
            var canvas = Ui.Node("TouchControlController");
            var touch = canvas.AddComponent<TouchControlsController>();
            canvas.AddComponent<ControlsButtonManager>();
            touch.Joystick = Ui.Add<Joystick>(canvas, "Joystick");
            // The cast holds because Ui.Node gives every node a RectTransform.
            touch.Joystick.background = (RectTransform)Ui.Node("JoystickBackground", touch.Joystick.gameObject).transform;
            touch.Joystick.background.gameObject.SetActive(false);
            touch.ChatToggleButton = ControlsButton(canvas, "ChatToggleButton");
            touch.InventoryToggleButton = ControlsButton(canvas, "InventoryToggleButton");
            touch.CharacterEquipmentButton = ControlsButton(canvas, "CharacterEquipmentButton");
            touch.InteractButton = ControlsButton(canvas, "InteractButton");
            touch.SubActionButton = ControlsButton(canvas, "SubActionButton");
            touch.UseSelectedItemButton = ControlsButton(canvas, "UseSelectedItemButton");
            // Only this button gets a Text, an unlocalized label for the item quantity.
            touch.UseSelectedItemButton.Text = Ui.Label(touch.UseSelectedItemButton.gameObject, "UseSelectedItemQuantity");
            touch.MainMenuButton = ControlsButton(canvas, "MainMenuButton");
            return canvas;
        }

        /// <summary>
        /// The button node gets Image, Button and CanvasGroup, plus an icon child named name +
        /// "Icon", e.g. "ChatToggleButtonIcon", with its own CanvasGroup. No Text is added, so
        /// Client finds these by object name only.
        /// </summary>
        private static ControlsButton ControlsButton(GameObject parent, string name)
        {
            var node = Ui.Node(name, parent);
            node.AddComponent<Image>();
            node.AddComponent<Button>();
            node.AddComponent<CanvasGroup>();
            var button = node.AddComponent<ControlsButton>();
            button.IconImage = Ui.Image(node, name + "Icon");
            button.IconImage.gameObject.AddComponent<CanvasGroup>();
            return button;
        }

        /// <summary>
        /// Both debug outputs start enabled; Player is the object that Build activates after this
        /// canvas.
        /// </summary>
        private static GameObject DebugCanvas(GameObject player)
        {
            var canvas = Ui.Node("DebugCanvas");
            var debug = canvas.AddComponent<DebugController>();
            debug.DebugOutput = Ui.Label(canvas, "DebugOutput");
            debug.Player = player;
            debug.IsPositionOutputEnabled = true;
            debug.IsNetworkOutputEnabled = true;
            return canvas;
        }

        /// <summary>
        /// The "MainCamera" tag is the one Camera.main looks up; PinchZoom and CameraFollow sit on
        /// the same node.
        /// </summary>
        private static GameObject MainCamera()
        {
            var camera = Ui.Node("MainCamera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<PinchZoom>();
            camera.AddComponent<CameraFollow>();
            return camera;
        }
    }
}
