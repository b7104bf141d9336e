/*
 * Attaches a Lot to a lot-area GameObject; setting Lot also copies its Id into the serialised
 * LotId field.
 */
using UnityEngine;

namespace BuildingArea
{
    public class LotData : MonoBehaviour
    {
        private Lot lot;
        public int LotId;

        public Lot Lot
        {
            get { return lot; }

            set 
            {
                lot = value;
                LotId = lot.Id;
            }
        }
    }
}
