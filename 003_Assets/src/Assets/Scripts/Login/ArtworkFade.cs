/*
 * Cycles through the RawImage children of this object, cross-fading to the next image every
 * TimeBetweenFade seconds. Start hides every child at once; Update adds up frame time and, at each
 * switch, fades all images out and the current one in over FadeSpeed seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Configuration;
using Game;

namespace Login
{
    public class ArtworkFade : MonoBehaviour
    {
        private RawImage[] Images;
        
        /// <summary>
        /// Starting at MaxValue makes the first Update switch at once; NextImageIndex runs first,
        /// so child 1 is shown first, or child 0 when there is only one.
        /// </summary>
        float elapsed = float.MaxValue;
        public float TimeBetweenFade = 15f;
        public float FadeSpeed = 1f;

        private int currentImageIndex = 0;

        public void NextImageIndex()
        {
            this.currentImageIndex++;

            if (this.currentImageIndex >= this.Images.Length)
            {
                this.currentImageIndex = 0;
            }
        }

        void Start()
        {
            Images = new RawImage[this.transform.childCount];
            for (int i = 0; i < this.transform.childCount; i++)
            {
                // Each child needs a RawImage, because the next line calls CrossFadeAlpha on it.
                Images[i] = this.transform.GetChild(i).GetComponent<RawImage>();
                Images[i].CrossFadeAlpha(0f, 0f, false);
            }
        }

        void Update()
        {
            if (this.Images.Length == 0)
            {
                return;
            }

            elapsed += Time.deltaTime;

           
            if (elapsed >= TimeBetweenFade)
            {
                elapsed = 0f;

                NextImageIndex();

                foreach (RawImage image in this.Images)
                {
                    image.CrossFadeAlpha(0f, FadeSpeed, false);
                }

                // Runs after the loop, so the current image ends up fading toward full alpha.
                Images[this.currentImageIndex].CrossFadeAlpha(1.0f, FadeSpeed, false);
            }
        }

    }
}
