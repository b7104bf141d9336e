/*
 * Runs the character designer screen. Init clears the name field, resets the body, hair and eyes
 * choices to 1, redraws those preview parts and wires every button. The arrow buttons step one
 * choice through 1 to its maximum with wrap-around and then reskin the matching preview part.
 * Confirm either shows a localized error for an empty name or registers one awaited
 * CharacterCreateResponse and sends a CharacterCreateRequest over UDP. Cancel resets the screen
 * and switches back to the character select canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using NetworkManagement;
using Server.MessageProtocol;
using Localization;
using Configuration;
using Audio;

namespace CharacterDesigner
{
    public class Controller: MonoBehaviour
    {
        public GameObject ConfirmButton;
        public GameObject CancelButton;
        public GameObject CharacterPreview;
        public GameObject CharacterNameInputField;
        public GameObject HairOptionPreviousButton;
        public GameObject HairOptionNextButton;
        public GameObject EyesOptionPreviousButton;
        public GameObject EyesOptionNextButton;
        public GameObject BodyOptionPreviousButton;
        public GameObject BodyOptionNextButton;
        public GameObject ErrorMessage;

        /// <summary>
        /// Highest value each choice reaches when cycling; values run from 1 to these maxima
        /// inclusive, and 0 is never produced, which matters because SetSkin hides a part for 0.
        /// </summary>
        private const int bodyMaxValue = 8;
        private const int hairMaxValue = 20;
        private const int eyesMaxValue = 7;

        /// <summary>
        /// Current choices, sent as-is in the create request; they start at 1, the lowest value
        /// that still shows a part.
        /// </summary>
        private int body = 1;
        private int hair = 1;
        private int eyes = 1;

        /// <summary>
        /// Called by the character select screen each time the designer opens and by
        /// CancelButtonAction. It restores the placeholder because CharacterNameInputField blanks
        /// it while the field is focused.
        /// </summary>
        public void Init()
        {
            CharacterNameInputField.GetComponent<InputField>().text = string.Empty;
            CharacterNameInputField.GetComponent<InputField>().placeholder.GetComponent<Text>().text = Manager.GetLocalizedValue("character_name");

            body = 1;
            hair = 1;
            eyes = 1;
            // Only Body, Hair and Eyes are redrawn; the Feet, Legs and Torso parts keep whatever
            // they show.
            CharacterPreview.GetComponent<CharacterPreview>().Body.GetComponent<CharacterPreviewPart>().SetSkin(body);
            CharacterPreview.GetComponent<CharacterPreview>().Hair.GetComponent<CharacterPreviewPart>().SetSkin(hair);
            CharacterPreview.GetComponent<CharacterPreview>().Eyes.GetComponent<CharacterPreviewPart>().SetSkin(eyes);

            InitButtons();
        }

        /// <summary>
        /// Every button first has its listeners removed, so repeated Init calls leave exactly one
        /// handler per button instead of firing an action several times per click.
        /// </summary>
        public void InitButtons()
        {
            Button buttonHairOptionPrevious = HairOptionPreviousButton.GetComponent<Button>();

            buttonHairOptionPrevious.onClick.RemoveAllListeners();

            buttonHairOptionPrevious.onClick.AddListener(delegate {
                hairOptionPreviousButtonAction();
            });

            Button buttonHairOptionNext = HairOptionNextButton.GetComponent<Button>();

            buttonHairOptionNext.onClick.RemoveAllListeners();

            buttonHairOptionNext.onClick.AddListener(delegate {
                hairOptionNextButtonAction();
            });

            Button buttonEyesOptionPrevious = EyesOptionPreviousButton.GetComponent<Button>();

            buttonEyesOptionPrevious.onClick.RemoveAllListeners();

            buttonEyesOptionPrevious.onClick.AddListener(delegate {
                eyesOptionPreviousButtonAction();
            });

            Button buttonEyesOptionNext = EyesOptionNextButton.GetComponent<Button>();

            buttonEyesOptionNext.onClick.RemoveAllListeners();

            buttonEyesOptionNext.onClick.AddListener(delegate {
                eyesOptionNextButtonAction();
            });

            Button buttonBodyOptionPrevious = BodyOptionPreviousButton.GetComponent<Button>();

            buttonBodyOptionPrevious.onClick.RemoveAllListeners();

            buttonBodyOptionPrevious.onClick.AddListener(delegate {
                bodyOptionPreviousButtonAction();
            });

            Button buttonBodyOptionNext = BodyOptionNextButton.GetComponent<Button>();

            buttonBodyOptionNext.onClick.RemoveAllListeners();

            buttonBodyOptionNext.onClick.AddListener(delegate {
                bodyOptionNextButtonAction();
            });

            Button buttonCancel = CancelButton.GetComponent<Button>();

            buttonCancel.onClick.RemoveAllListeners();

            buttonCancel.onClick.AddListener(delegate {
                CancelButtonAction();
            });

            Button buttonConfirm = ConfirmButton.GetComponent<Button>();

            buttonConfirm.onClick.RemoveAllListeners();

            buttonConfirm.onClick.AddListener(delegate {
                ConfirmButtonAction();
            });
        }

        /// <summary>
        /// Plays the click sound and steps the index down with wrap-around: hair 5 becomes 4, while
        /// hair 1 wraps to hairMaxValue, 20.
        /// </summary>
        private void previous(ref int index, int maxValue)
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");

            if (index > 1) {
                index--;
            } else {
                index = maxValue;
            }
        }

        /// <summary>
        /// Plays the click sound and steps the index up with wrap-around: eyes 6 becomes 7, while
        /// eyes 7 equals eyesMaxValue and wraps to 1.
        /// </summary>
        private void next(ref int index, int maxValue)
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");

            if (index + 1 <= maxValue) {
                index++;
            } else {
                index = 1;
            }
        }

        private void bodyOptionPreviousButtonAction()
        {
            previous(ref body, bodyMaxValue);
            CharacterPreview.GetComponent<CharacterPreview>().Body.GetComponent<CharacterPreviewPart>().SetSkin(body);
        }

        private void bodyOptionNextButtonAction()
        {
            next(ref body, bodyMaxValue);
            CharacterPreview.GetComponent<CharacterPreview>().Body.GetComponent<CharacterPreviewPart>().SetSkin(body);
        }

        private void eyesOptionNextButtonAction()
        {
            next(ref eyes, eyesMaxValue);
            CharacterPreview.GetComponent<CharacterPreview>().Eyes.GetComponent<CharacterPreviewPart>().SetSkin(eyes);
        }

        private void eyesOptionPreviousButtonAction()
        {
            previous(ref eyes, eyesMaxValue);
            CharacterPreview.GetComponent<CharacterPreview>().Eyes.GetComponent<CharacterPreviewPart>().SetSkin(eyes);
        }

        private void hairOptionNextButtonAction()
        {
            next(ref hair, hairMaxValue);
            CharacterPreview.GetComponent<CharacterPreview>().Hair.GetComponent<CharacterPreviewPart>().SetSkin(hair);
        }

        private void hairOptionPreviousButtonAction()
        {
            previous(ref hair, hairMaxValue);
            CharacterPreview.GetComponent<CharacterPreview>().Hair.GetComponent<CharacterPreviewPart>().SetSkin(hair);
        }

        public void HideErrorMessage()
        {
            ErrorMessage.GetComponent<ErrorMessageController>().HideErrorMessage();
        }

        /// <summary>
        /// Plays the error sound before showing the text through the error message object's
        /// controller.
        /// </summary>
        public void DisplayErrorMessage(string errorMessage)
        {
            FindObjectOfType<AudioManager>().Play("MessageError");
            ErrorMessage.GetComponent<ErrorMessageController>().DisplayErrorMessage(errorMessage);
        }

        /// <summary>
        /// Returns the raw field text, untrimmed, so a name of only spaces counts as non-empty.
        /// </summary>
        public string GetName()
        {
            return CharacterNameInputField.GetComponent<InputField>().text;
        }

        /// <summary>
        /// Any earlier error is hidden first, so a stale message never stays beside a new attempt.
        /// With a name, the awaited response type and its expected count of 1 are recorded with
        /// MessageManager before the request goes out; without one, nothing is sent.
        /// </summary>
        public void ConfirmButtonAction()
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");
            HideErrorMessage();

            if (!string.IsNullOrEmpty(GetName())) {
                CharacterCreateRequest message = new CharacterCreateRequest();
                message.CharacterName = GetName();
                message.CharacterBody = body;
                message.CharacterHair = hair;
                message.CharacterEyes = eyes;
                MessageManager.AddAwatedResponse(CharacterCreateResponse.TypeId, message);
                MessageManager.SetAwatedResponseExpectedCount(CharacterCreateResponse.TypeId, 1);
                NetworkManagement.NetworkManagement.UdpSocket.Send(message);
            } else {
                DisplayErrorMessage(Manager.GetLocalizedValue("character_designer_error_0"));
            }
        }

        /// <summary>
        /// Init runs before the canvas switch, so the next visit starts from an empty name and
        /// choices of 1.
        /// </summary>
        public void CancelButtonAction()
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");
            Init();
            HideErrorMessage();
            GameManager.CanvasManager.HideCanvas(CanvasName.CharacterDesigner);
            GameManager.CanvasManager.ShowCanvas(CanvasName.CharacterSelect);
        }
    }
}
