/*
 * Runs after the Animator has set each frame's sprites. It swaps every sprite on this object and
 * its children for the same-named sprite from the sheet at Resources path
 * spriteFolder/spriteSheetName, for example "Characters/3". Names not found in that sheet keep the
 * animated sprite.
 */
using UnityEngine;

namespace Character
{
    public class ReSkinAnimation : MonoBehaviour
    {
        public string spriteFolder = "Characters";
        public string spriteSheetName;

        void LateUpdate()
        {
            Sprite[] newSprites = Resources.LoadAll<Sprite>($"{spriteFolder}/{spriteSheetName}");

            foreach (SpriteRenderer spriteRenderer in GetComponentsInChildren<SpriteRenderer>())
            {
                string spriteName = spriteRenderer.sprite.name;
                Sprite newSprite = System.Array.Find(newSprites, item => item.name == spriteName);

                if (newSprite)
                {
                    spriteRenderer.sprite = newSprite;
                }
            }
        }
    }
}
