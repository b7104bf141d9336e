/*
 * Sets up one furniture part's BoxCollider2D from a collision type. Setting CollisionType at once
 * enables the collider with a preset offset and size, or disables it. Every enabled box is one
 * fence horizontal step (0.32) wide.
 */
using UnityEngine;

namespace BuildingArea
{
    public class FurniturePartCollision : MonoBehaviour
    {
        private CollisionType collisionType;

        public CollisionType CollisionType
        {
            get
            {
                return collisionType;
            }

            set
            {
                collisionType = value;
                setupCollision();
            }
        }

        public Vector2 ColliderSize;

        /// <summary>
        /// Needs a BoxCollider2D on the same object. Offset up or down gives a 0.32 by 0.24 box
        /// (0.16 + 0.08), moved 0.1 up or 0.04 down from the part's centre. Up and down gives a box
        /// 0.1 tall, moved 0.08 up. Full gives a centred 0.32 square. Values without a case leave
        /// the collider unchanged.
        /// </summary>
        private void setupCollision()
        {
            switch (collisionType)
            {
                case CollisionType.CollisionWithOffsetUp:
                    GetComponent<BoxCollider2D>().enabled = true;
                    GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0.1f);
                    GetComponent<BoxCollider2D>().size = new Vector2(Fence.HorizontalStepSize, Fence.VerticalStepSize + 0.08f);
                    break;
                case CollisionType.CollisionWithOffsetDown:
                    GetComponent<BoxCollider2D>().enabled = true;
                    GetComponent<BoxCollider2D>().offset = new Vector2(0f, -0.04f);
                    GetComponent<BoxCollider2D>().size = new Vector2(Fence.HorizontalStepSize, Fence.VerticalStepSize + 0.08f);
                    break;
                case CollisionType.CollisionWithOffsetUpAndDown:
                    GetComponent<BoxCollider2D>().enabled = true;
                    GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0.08f);
                    GetComponent<BoxCollider2D>().size = new Vector2(Fence.HorizontalStepSize, 0.1f);
                    break;
                case CollisionType.FullCollision:
                    GetComponent<BoxCollider2D>().enabled = true;
                    GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0f);
                    GetComponent<BoxCollider2D>().size = new Vector2(Fence.HorizontalStepSize, Fence.HorizontalStepSize);
                    break;
                case CollisionType.NoCollision:
                    GetComponent<BoxCollider2D>().enabled = false;
                    break;
            }
        }
    }
}
