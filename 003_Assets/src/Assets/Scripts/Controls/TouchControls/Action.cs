/*
 * Describes a touch button's action by the Resources path of its icon.
 */
namespace Controls.TouchControls
{
    public class Action
    {
        public string Icon = "Icons/unknown";
    }
}
