/*
 * Reports a lot trigger's enter and exit to the LotController: entering makes this object's
 * LotData lot current, and leaving sets it to null.
 */
using UnityEngine;

namespace BuildingArea
{
    public class LotCollision : MonoBehaviour
    {
        public LotController LotController;

        public void SetSize(float width, float height)
        {
            GetComponent<BoxCollider2D>().size = new Vector2(width, height);
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            Lot lot = GetComponent<LotData>().Lot;
            LotController.SetCurrentLot(lot);
        }

        void OnTriggerExit2D(Collider2D other)
        {
            LotController.SetCurrentLot(null);
        }
    }
}
