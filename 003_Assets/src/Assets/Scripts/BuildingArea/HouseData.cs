/*
 * Links a House to its three sprite layers in the scene.
 */
using UnityEngine;

namespace BuildingArea
{
    public class HouseData : MonoBehaviour
    {
        public House House;

        public GameObject Top;
        public GameObject Middle;
        public GameObject Bottom;


        /// <summary>
        /// Bottom draws one below the given order, and Middle and Top draw 7 above it; for example,
        /// 20 gives 19, 27 and 27.
        /// </summary>
        public void SetSortingOrder(int sortingOrder)
        {
            Bottom.GetComponent<Renderer>().sortingOrder = sortingOrder - 1;
            Middle.GetComponent<Renderer>().sortingOrder = sortingOrder + 7;
            Top.GetComponent<Renderer>().sortingOrder = sortingOrder + 7;
        }
    }
}
