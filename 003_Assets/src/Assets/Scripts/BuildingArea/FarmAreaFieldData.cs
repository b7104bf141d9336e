/*
 * Attaches a FarmAreaField to a scene object with its top and bottom parts; setting the field
 * refreshes a readable debug string of its coordinates and plant id.
 */
using UnityEngine;

namespace BuildingArea
{
    public class FarmAreaFieldData : MonoBehaviour
    {
        private FarmAreaField farmAreaField;

        public FarmAreaField FarmAreaField
        {
            get {
                return farmAreaField;
            }

            set {
                farmAreaField = value;
                FarmAreaFieldDebug = string.Format("({0}/{1}), Plant = {2}", farmAreaField.X, farmAreaField.Y, farmAreaField.PlantId);
            }
        }

        public GameObject FieldTop;
        public GameObject FieldBottom;
        public string FarmAreaFieldDebug;
    }
}
