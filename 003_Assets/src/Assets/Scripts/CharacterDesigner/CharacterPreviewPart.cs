/*
 * Loads all sprites under the Resources folder built from SkinPath and the skin number and shows
 * the first on this Image; skin 0 or a folder with no sprites hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CharacterDesigner
{
    public class CharacterPreviewPart: MonoBehaviour
    {
        public string SkinPath = string.Empty;

        public void SetSkin(int skin)
        {
            string path;

            if (!string.IsNullOrEmpty(SkinPath)) {
                path = SkinPath + '/' + skin;
            } else {
                path = skin.ToString();
            }

            // For example SkinPath "Hair" and skin 3 load "Characters/Hair/3", while an empty
            // SkinPath with skin 3 loads "Characters/3".
            Sprite[] skins = Resources.LoadAll<Sprite>("Characters/" + path);

            if (skin != 0 && skins.Length > 0) {
                GetComponent<Image>().overrideSprite = skins[0];
                gameObject.SetActive(true);
            } else {
                gameObject.SetActive(false);
            }
        }
    }
}
