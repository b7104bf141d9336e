/*
 * Maps raw axis values to one of four facings, and each facing back to an axis.
 */
using UnityEngine;

namespace Character
{
    public static class ViewDirectionHelper
    {
        /// <summary>
        /// Matching is exact, so only the values -1, 0 and 1 count. Diagonals resolve to Up or
        /// Down, while (0, 0) or any fractional input such as 0.7 gives Unknown.
        /// </summary>
        public static ViewDirection GetViewDirection(float axisRawHorizontal, float axisRawVertical)
        {
            if (axisRawHorizontal == -1 && axisRawVertical == 1)
            {
                return ViewDirection.Up;
            }

            if (axisRawHorizontal == 1 && axisRawVertical == 1)
            {
                return ViewDirection.Up;
            }

            if (axisRawHorizontal == 0 && axisRawVertical == 1)
            {
                return ViewDirection.Up;
            }

            if (axisRawHorizontal == 1 && axisRawVertical == -1)
            {
                return ViewDirection.Down;
            }

            if (axisRawHorizontal == -1 && axisRawVertical == -1)
            {
                return ViewDirection.Down;
            }

            if (axisRawHorizontal == 0 && axisRawVertical == -1)
            {
                return ViewDirection.Down;
            }

            if (axisRawHorizontal == -1 && axisRawVertical == 0)
            {
                return ViewDirection.Left;
            }

            if (axisRawHorizontal == 1 && axisRawVertical == 0)
            {
                return ViewDirection.Right;
            }

            return ViewDirection.Unknown;
        }

        /// <summary>
        /// The inverse for the four facings: Left gives (-1, 0), which GetViewDirection turns back
        /// into Left. Unknown gives (0, 0).
        /// </summary>
        public static Vector2 GetAxisRaw(ViewDirection viewDirection)
        {
            var axisVertical = 0;
            var axisHorizontal = 0;

            switch (viewDirection)
            {
                case ViewDirection.Down:
                    axisVertical = -1;
                    break;
                case ViewDirection.Up:
                    axisVertical = 1;
                    break;
                case ViewDirection.Left:
                    axisHorizontal = -1;
                    break;
                case ViewDirection.Right:
                    axisHorizontal = 1;
                    break;
            }

            return new Vector2(axisHorizontal, axisVertical);
        }
    }
}
