/*
 * Shows a placed house item as up to four sprite parts in a two-by-two grid and sets their
 * colliders from the item's width and height in tiles. Assigning HouseItem resets every part
 * collider, loads the item's sprites and enables the colliders that match its size. Assigning
 * SortingOrder layers the parts. Trigger enter and exit change a static counter shared by all
 * furniture and raise a static event so listeners can react.
 */
using System;
using UnityEngine;

namespace BuildingArea
{
    public class FurnitureController : MonoBehaviour
    {
        public delegate void PlayerCollisionCounterUpdateHandler(object sender, EventArgs e);
        /// <summary>
        /// Static, so one subscription hears from every furniture instance; it is raised with null
        /// EventArgs after every counter change.
        /// </summary>
        public static event PlayerCollisionCounterUpdateHandler OnUpdatePlayerCollisionCounter;

        public GameObject TopLeft;
        public GameObject TopRight;
        public GameObject BottomLeft;
        public GameObject BottomRight;
        private HouseItem houseItem;
        private string sprite;

        /// <summary>
        /// Goes up on each trigger enter and down on each exit across all instances, so a value
        /// above zero means at least one overlap is still open.
        /// </summary>
        public static int PlayerCollisionCounter = 0;

        private int sortingOrder = 0;

        /// <summary>
        /// The setter rebuilds sprites and colliders at once, so a non-null item must be assigned
        /// and the part objects must already be wired.
        /// </summary>
        public HouseItem HouseItem
        {
            get
            {
                return houseItem;
            }

            set
            {
                houseItem = value;
                loadSprite();
            }
        }

        public int SortingOrder
        {
            get
            {
                return sortingOrder;
            }

            set
            {
                sortingOrder = value;
                updateSortingOrder();
            }
        }

        private void initPartColliders()
        {
            // Neutralize each furniture part, they will be setup depending on the house item width/height (tiles)
            TopLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.NoCollision;
            TopRight.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.NoCollision;
            BottomLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.NoCollision;
            BottomRight.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.NoCollision;
        }

        /// <summary>
        /// Maps known item ids to a sprite sheet path under Sprites and loads every sprite in that
        /// asset. For an id not in the switch the field is left as it was, so the path reuses the
        /// name from an earlier call.
        /// </summary>
        private Sprite[] getSprites()
        {
            switch (houseItem.ItemId)
            {
                case 10:
                    sprite = "furniture_bed_1";
                    break;
                case 11:
                    sprite = "furniture_bed_2";
                    break;
                case 12:
                    sprite = "furniture_closet_1";
                    break;
                case 13:
                    sprite = "furniture_bookcase_1";
                    break;
                case 21:
                    sprite = "furniture_stool_1";
                    break;
                case 25:
                    sprite = "furniture_table_1";
                    break;
            }
            return Resources.LoadAll<Sprite>(string.Format("Sprites/{0}", sprite));
        }

        /// <summary>
        /// Colliders are reset first so that parts used by a previous, larger item don't keep
        /// collision when this item uses fewer parts.
        /// </summary>
        private void loadSprite()
        {
            initPartColliders();

            Sprite[] sprites = getSprites();

            // A single sprite goes to BottomLeft; two are split with the first on top. Any other
            // count assigns nothing, and the right-hand parts never get a sprite here.
            switch (sprites.Length)
            {
                case 1:
                    BottomLeft.GetComponent<SpriteRenderer>().sprite = sprites[0];
                    break;
                case 2:
                    TopLeft.GetComponent<SpriteRenderer>().sprite = sprites[0];
                    BottomLeft.GetComponent<SpriteRenderer>().sprite = sprites[1];
                    break;
            }

            // For a 1x1 item, a single-sprite item gets the thin box raised 0.08, while a
            // two-sprite item gets the taller box raised 0.1.
            if (houseItem.Width == 1 && houseItem.Height == 1)
            {
                if (sprites.Length == 1)
                {
                    BottomLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.CollisionWithOffsetUpAndDown;
                }
                else
                {
                    BottomLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.CollisionWithOffsetUp;
                }
            }
            

            // For a 1x2 item, the top part's box sits low and the bottom part's box sits high.
            if (houseItem.Width == 1 && houseItem.Height == 2)
            {
                TopLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.CollisionWithOffsetDown;
                BottomLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.CollisionWithOffsetUp;
            }

            if (houseItem.Width == 2 && houseItem.Height == 1)
            {
                BottomLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.CollisionWithOffsetUp;
                BottomRight.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.CollisionWithOffsetUp;
            }

            // A 2x2 item collides fully on all four parts; sizes that match none of these four
            // checks keep every collider off.
            if (houseItem.Width == 2 && houseItem.Height == 2)
            {
                TopLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.FullCollision;
                TopRight.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.FullCollision;
                BottomLeft.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.FullCollision;
                BottomRight.GetComponent<FurniturePartCollision>().CollisionType = CollisionType.FullCollision;
            }
        }

        /// <summary>
        /// Bottom parts take the given order, while top parts ignore it and go 10 above the current
        /// character's order; for example, a character order of 50 gives the top parts 60.
        /// </summary>
        private void updateSortingOrder()
        {
            BottomLeft.GetComponent<Renderer>().sortingOrder = sortingOrder;
            BottomRight.GetComponent<Renderer>().sortingOrder = sortingOrder;

            TopLeft.GetComponent<Renderer>().sortingOrder = Game.GameManager.CurrentCharacterOrder + 10;
            TopRight.GetComponent<Renderer>().sortingOrder = Game.GameManager.CurrentCharacterOrder + 10;
        }


        private void OnTriggerEnter2D(Collider2D collision)
        {
            PlayerCollisionCounter++;
            OnUpdatePlayerCollisionCounter?.Invoke(this, null);
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            PlayerCollisionCounter--;
            OnUpdatePlayerCollisionCounter?.Invoke(this, null);
        }
    }
}
