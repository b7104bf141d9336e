/*
 * Dispatches player input actions each frame. Start finds the Movement on the first child and
 * registers every action. Update then asks each action, in list order, whether its input is active
 * and runs it with that Movement. Several actions can fire in one frame, and later ones see any
 * state that earlier ones changed. Lock and Unlock pause and resume this by toggling the
 * component.
 */
using UnityEngine;
using System.Collections.Generic;
using Character;

namespace Action
{
    public class Controller : MonoBehaviour
    {
        private Rigidbody2D Body;
        private Movement PlayerMovement;
        List<IAction> actions = new List<IAction>();

        // Start is called before the first frame update
        void Start()
        {
            Body = GetComponent<Rigidbody2D>();
            // Expects the Movement component on the first child of this object.
            PlayerMovement = transform.GetChild(0).GetComponent<Movement>();

            actions.Add(new PlayerInteract());
            actions.Add(new SelectedItemUse());
            actions.Add(new ChatToggle());
            actions.Add(new EquipmentToggle());
            actions.Add(new HouseItemRemove());
            actions.Add(new InventoryToggle());
            actions.Add(new WindowsClose());
            actions.Add(new PortalRemove());
        }

        public void Unlock()
        {
            enabled = true;
        }

        public void Lock()
        {
            // A disabled component gets no Update calls from Unity, so no action is polled until
            // Unlock.
            enabled = false;
        }

        // Update is called once per frame
        void Update()
        {
            foreach(var action in actions)
            {
                if (action.CanExecute())
                {
                    action.Execute(PlayerMovement);
                }
            }
        }
    }
}
