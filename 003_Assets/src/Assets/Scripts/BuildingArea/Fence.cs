/*
 * Holds shared fence measurements in world units, corner and straight sprite part names, and
 * collider sizes. FurniturePartCollision also reuses the step sizes to size its boxes.
 */
using UnityEngine;

namespace BuildingArea
{
    public static class Fence
    {
        public const float HorizontalStepSize = 0.32f;
        public const float VerticalStepSize = 0.16f;

        public const string SpriteNameBottomLeft = "bottom_left";
        public const string SpriteNameBottomRight = "bottom_right";
        public const string SpriteNameTopLeft = "top_left";
        public const string SpriteNameTopRight = "top_right";

        public const string SpriteNameVertical = "vertical";
        public const string SpriteNameHorizontal = "horizontal";

        public static Vector2 CollisionSizeVertical = new Vector2(0.16f, 0.13f);
        public static Vector2 CollisionSizeDefault = new Vector2(0.16f, 0.13f);
        public static Vector2 CollisionSizeHorizontal = new Vector2(0.32f, 0.13f);
    }
}
