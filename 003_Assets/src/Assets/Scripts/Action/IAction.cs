/*
 * An action that reports whether it can run and runs against a Character.Movement.
 */
namespace Action
{
    public interface IAction
    {
        bool CanExecute();

        void Execute(Character.Movement characterMovement);
    }
}
