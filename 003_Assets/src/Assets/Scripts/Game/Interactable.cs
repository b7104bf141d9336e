/*
 * An object with one Interact method that takes no arguments.
 */
namespace Game
{
    public interface Interactable
    {
        void Interact();
    }
}
