/*
 * Runs the character select screen over a list of characters supplied through SetCharacters.
 * SetSelectedCharacter keeps the index, the selected entry, the preview and the Play button's
 * enabled state in step, and the next and previous actions cycle the index with wrap-around. Play
 * stores the chosen id in the configuration, registers one awaited CharacterSelectResponse, sends
 * a CharacterSelectRequest over UDP and empties the list. Start sends that request at once when a
 * character id is already stored, and Update maps Enter, the arrow keys and Escape to the same
 * actions as the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkManagement;
using Game;
using Server.MessageProtocol;
using Localization;
using Configuration;
using Audio;
using Login;
using System.Collections.Generic;
using System.Linq;
using Character;

namespace CharacterSelect
{
    public class Controller: MonoBehaviour
    {
        /// <summary>
        /// Starts as a non-null empty record so Start can write the stored id into it; afterwards
        /// it is null whenever the index falls outside the list.
        /// </summary>
        private Character.Data selectedCharacter = new Character.Data();
        private List<Character.Data> characters = new List<Character.Data>();
        private int selectedCharacterIndex = 0;
        public GameObject CharacterPreview;
        public GameObject DisconnectButton;
        public GameObject CreateCharacterButton;
        public GameObject PlayButton;
        public GameObject NextCharacterButton;
        public GameObject PreviousCharacterButton;

        /// <summary>
        /// Buttons are wired in Awake, before Start may call PlayAction.
        /// </summary>
        void Awake()
        {
            InitButtons();
            characters.Clear();
        }

        /// <summary>
        /// When a character id was saved earlier, play starts without waiting for a list: the
        /// selected record is still the initial empty one, carrying only that id, unless a list was
        /// set or cleared before Start and selected nothing.
        /// </summary>
        void Start()
        {
            if (Configuration.Controller.ConfigurationData.CharacterId != 0 && selectedCharacter != null) {
                selectedCharacter.Id = Configuration.Controller.ConfigurationData.CharacterId;
                PlayAction();
            }
        }

        /// <summary>
        /// A new list is assigned rather than clearing the old one, so a list handed in through
        /// SetCharacters is left untouched for its owner.
        /// </summary>
        public void ClearCharacters()
        {
            characters = new List<Character.Data>();
            SetSelectedCharacter(0);
        }

        /// <summary>
        /// Keeps the caller's list by reference, so later changes to that list show up here, then
        /// selects its first entry.
        /// </summary>
        public void SetCharacters(List<Character.Data> characters)
        {
            this.characters = characters;
            SetSelectedCharacter(0);
        }

        /// <summary>
        /// ElementAtOrDefault returns the default value for any index outside the list, for example
        /// 0 on an empty list or -1, which takes the null branch, hides the preview and disables
        /// Play.
        /// </summary>
        public void SetSelectedCharacter(int index)
        {
            selectedCharacterIndex = index;
            selectedCharacter = characters.ElementAtOrDefault(selectedCharacterIndex);

            if (selectedCharacter == null) {
                CharacterPreview.GetComponent<CharacterSelect.CharacterPreview>().SetAllActive(false);
                PlayButton.GetComponent<Button>().interactable = false;
            } else {
                CharacterPreview.GetComponent<CharacterSelect.CharacterPreview>().SetAllActive(true);
                CharacterPreview.GetComponent<CharacterSelect.CharacterPreview>().SetCharacter(selectedCharacter);
                PlayButton.GetComponent<Button>().interactable = true;
            }
        }

        public void InitButtons()
        {
            Button disconnectButton = DisconnectButton.GetComponent<Button>();

            disconnectButton.onClick.RemoveAllListeners();

            disconnectButton.onClick.AddListener(delegate {
                DisconnectButtonAction();
            });

            Button createCharacterButton = CreateCharacterButton.GetComponent<Button>();

            createCharacterButton.onClick.RemoveAllListeners();

            createCharacterButton.onClick.AddListener(delegate {
                CreateCharacterButtonAction();
            });

            Button buttonPlay = PlayButton.GetComponent<Button>();

            buttonPlay.onClick.RemoveAllListeners();

            buttonPlay.onClick.AddListener(delegate {
                PlayAction();
            });

            Button nextCharacterButton = NextCharacterButton.GetComponent<Button>();

            nextCharacterButton.onClick.RemoveAllListeners();

            nextCharacterButton.onClick.AddListener(delegate {
                NextCharacterAction();
            });

            Button buttonPreviousCharacter = PreviousCharacterButton.GetComponent<Button>();

            buttonPreviousCharacter.onClick.RemoveAllListeners();

            buttonPreviousCharacter.onClick.AddListener(delegate {
                PreviousCharacterAction();
            });
        }

        /// <summary>
        /// Does nothing with no selection. The configuration is saved only when the id changes,
        /// avoiding a needless file write. ClearCharacters at the end leaves the selection null, so
        /// a second Enter press or click sends no second request.
        /// </summary>
        private void PlayAction()
        {
            if (selectedCharacter == null) {
                return;
            }

            if (Configuration.Controller.ConfigurationData.CharacterId != selectedCharacter.Id) {
                Configuration.Controller.ConfigurationData.CharacterId = selectedCharacter.Id;
                Configuration.Controller.Save();
            }

            FindObjectOfType<AudioManager>().Play("ButtonClick");
            CharacterSelectRequest message = new CharacterSelectRequest { CharacterId = selectedCharacter.Id };
            MessageManager.AddAwatedResponse(CharacterSelectResponse.TypeId, message);
            MessageManager.SetAwatedResponseExpectedCount(CharacterSelectResponse.TypeId, 1);
            NetworkManagement.NetworkManagement.UdpSocket.Send(message);
            ClearCharacters();
        }

        /// <summary>
        /// With 3 characters, index 2 wraps to 0; with an empty list, 0 selects nothing.
        /// </summary>
        private void NextCharacterAction()
        {
            FindObjectOfType<AudioManager>().Play("Paginate");

            if (selectedCharacterIndex + 1 < characters.Count) {
                SetSelectedCharacter(selectedCharacterIndex + 1);
            } else {
                SetSelectedCharacter(0);
            }
        }

        /// <summary>
        /// With 3 characters, index 0 wraps to 2; with an empty list it asks for -1, which selects
        /// nothing and keeps Play disabled.
        /// </summary>
        private void PreviousCharacterAction()
        {
            FindObjectOfType<AudioManager>().Play("Paginate");

            if (selectedCharacterIndex > 0) {
                SetSelectedCharacter(selectedCharacterIndex - 1);
            } else {
                SetSelectedCharacter(characters.Count - 1);
            }
        }

        /// <summary>
        /// The designer canvas is shown before it is looked up and initialized; if the lookup
        /// returns null, Init is skipped but the canvas switch still happens.
        /// </summary>
        public void CreateCharacterButtonAction()
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");
            GameManager.CanvasManager.ShowCanvas(CanvasName.CharacterDesigner);

            GameObject characterDesignerCanvas = GameManager.CanvasManager.GetCanvas(CanvasName.CharacterDesigner);

            if (characterDesignerCanvas != null) {
                characterDesignerCanvas.GetComponent<CharacterDesigner.Controller>().Init();
            }

            GameManager.CanvasManager.HideCanvas(CanvasName.CharacterSelect);
        }

        /// <summary>
        /// ClearSession resets and saves the stored session and character id before the connection
        /// is dropped, so the next start does not auto-play.
        /// </summary>
        public void DisconnectButtonAction()
        {
            Configuration.Controller.ClearSession();
            FindObjectOfType<AudioManager>().Play("ButtonClick");
            NetworkManagement.NetworkManagement.Disconnect();
            LoginController.ReturnToScreen();
        }

        /// <summary>
        /// Keys are polled every frame while this component is enabled; Escape disconnects with no
        /// confirmation step.
        /// </summary>
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Return)) {
                PlayAction();
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow)) {
                PreviousCharacterAction();
            }

            if (Input.GetKeyDown(KeyCode.RightArrow)) {
                NextCharacterAction();
            }

            if (Input.GetKeyDown(KeyCode.Escape)) {
                DisconnectButtonAction();
            }
        }
    }
}
