/*
 * Converts a part's world position to a grid cell and moves a cell one step in a facing direction.
 * Grid y grows downward.
 */
using Game;
using UnityEngine;

namespace Character
{
    public static class MovementHelper
    {
        public static Vector2Int GetIntPosition(Movement movement)
        {
            float stepSize = GameManager.StepSize;
            float halfStepSize = GameManager.HalfStepSize;

            float xPos = movement.transform.position.x;
            float yPos = movement.transform.position.y;

            // The int cast truncates toward zero, and Abs turns the negative world y into a
            // positive row. With a step of 0.32, y = -1.0 gives -1.32 / 0.32 = -4.125, which
            // truncates to -4 and becomes row 4.
            Vector2Int position = new Vector2Int(
                Mathf.Abs((int)((xPos + halfStepSize) / stepSize)),
                Mathf.Abs((int)((yPos - stepSize) / stepSize))
            );

            return position;
        }

        public static Vector2Int MoveIntPositionToViewDirection(Vector2Int position, ViewDirection viewDirection)
        {
            // Up lowers y because rows count downward, and Unknown returns the cell unchanged.
            // Vector2Int is a struct, so the caller's own value is not altered.
            switch (viewDirection)
            {
                case ViewDirection.Up:
                    --position.y;
                    break;
                case ViewDirection.Right:
                    ++position.x;
                    break;
                case ViewDirection.Down:
                    ++position.y;
                    break;
                case ViewDirection.Left:
                    --position.x;
                    break;
            }
            return position;
        }
    }
}
