/*
 * An item whose Action works on a character's movement.
 */
namespace Items
{
    public interface IItem
    {
        void Action(Character.Movement characterMovement);
    }
}
