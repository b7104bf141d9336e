/*
 * Shows one character on the select screen: its name text and seven body-part images. SetSkin
 * builds a Resources path the way the designer's preview part does but uses the second sprite
 * found, so a part needs at least two sprites and a non-zero skin to stay visible. The select
 * controller calls SetAllActive(true) and then SetCharacter, which hides any part that fails that
 * test; SetAllActive(false) blanks the preview when no character is selected.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CharacterSelect
{
    public class CharacterPreview: MonoBehaviour
    {
        public GameObject CharacterName;
        public GameObject Eyes;
        public GameObject Head;
        public GameObject Hair;
        public GameObject Body;
        public GameObject Torso;
        public GameObject Legs;
        public GameObject Feet;

        public void SetCharacter(Character.Data character)
        {
            CharacterName.GetComponent<Text>().text = character.Name;
            SetSkin(Eyes, "Eyes", character.SkinEyes);
            SetSkin(Head, "Head", character.SkinHead);
            SetSkin(Hair, "Hair", character.SkinHair);
            // Body passes an empty path, so its sprites come straight from "Characters/<skin>".
            SetSkin(Body, string.Empty, character.SkinBody);
            SetSkin(Torso, "Torso", character.SkinTorso);
            SetSkin(Legs, "Legs", character.SkinLegs);
            SetSkin(Feet, "Feet", character.SkinFeet);
        }

        public void SetAllActive(bool active)
        {
            CharacterName.gameObject.SetActive(active);
            Eyes.gameObject.SetActive(active);
            Head.gameObject.SetActive(active);
            Hair.gameObject.SetActive(active);
            Body.gameObject.SetActive(active);
            Torso.gameObject.SetActive(active);
            Legs.gameObject.SetActive(active);
            Feet.gameObject.SetActive(active);
        }

        /// <summary>
        /// For example part Hair with skin 4 loads "Characters/Hair/4"; if that holds two or more
        /// sprites, the one at index 1 is shown, otherwise the part is hidden.
        /// </summary>
        private void SetSkin(GameObject part, string path, int skin)
        {
            if (!string.IsNullOrEmpty(path)) {
                path += "/" + skin;
            } else {
                path = skin.ToString();
            }

            Sprite[] skins = Resources.LoadAll<Sprite>("Characters/" + path);

            if (skin != 0 && skins.Length > 1) {
                part.GetComponent<Image>().overrideSprite = skins[1];
                part.SetActive(true);
            } else {
                part.SetActive(false);
            }
        }
    }
}
