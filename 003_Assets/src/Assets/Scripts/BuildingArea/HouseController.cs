/*
 * Loads the current channel's house and its furniture items. It requests both from the server and
 * records the expected responses with the message manager. The house and the item list are
 * replaced through the setters. PlaceHouseItems then creates one furniture object per item,
 * positioned on a grid and indexed by its coordinates so RemoveHouseItem can destroy it. Start
 * also copies the sorting order used for furniture and adds a trigger that fades the inner wall.
 */
using System.Collections.Generic;
using UnityEngine;
using Server.MessageProtocol;
using NetworkManagement;
using Game;

namespace BuildingArea
{
    public class HouseController: MonoBehaviour
    {
        private List<HouseItem> houseItems = new List<HouseItem>();
        /// <summary>
        /// Maps an item's grid coordinates to its furniture object. Only items placed through
        /// PlaceHouseItem appear here.
        /// </summary>
        private Dictionary<Vector2Int, GameObject> houseItemGameObjects = new Dictionary<Vector2Int, GameObject>();

        public GameObject FurniturePrefab;

        private House house = new House();

        /// <summary>
        /// Sorting order copied from the dynamic item layer and given to every furniture object.
        /// </summary>
        private int dynamicItemLayerOrder;

        // Start is called before the first frame update
        void Start()
        {
            // Both requests use the current channel's reference id as the house id.
            var houseItemsRequest = new HouseItemsRequest
            {
                HouseId = GameManager.CurrentChannel.ReferenceId
            };

            var houseDataRequest = new HouseDataRequest
            {
                HouseId = GameManager.CurrentChannel.ReferenceId
            };

            // The awaited responses are recorded before either request is sent. House data is
            // expected exactly once.
            MessageManager.AddAwatedResponse(HouseItemDataResponse.TypeId, houseItemsRequest);
            MessageManager.AddAwatedResponse(HouseDataResponse.TypeId);
            MessageManager.SetAwatedResponseExpectedCount(HouseDataResponse.TypeId, 1);

            NetworkManagement.NetworkManagement.UdpSocket.Send(houseDataRequest);
            NetworkManagement.NetworkManagement.UdpSocket.Send(houseItemsRequest);

            // Only the first child's sorting order is read. If the layer has no children, the
            // order stays 0.
            foreach (Transform child in GameObject.Find("Dynamic Item Layer").transform)
            {
                var r = child.GetComponent<Renderer>();
                dynamicItemLayerOrder = r.sortingOrder;
                break;
            }

            var innerHouse = GameObject.Find("Wall (Inner)");
            if (innerHouse != null)
            {
                // Uses the first child of the inner wall as the middle section.
                var innerHouseMiddle = innerHouse.transform.GetChild(0).gameObject;
                
                // add trigger for making walls slightly transparent
                if (innerHouseMiddle != null)
                { 
                    // The trigger collider lets HouseWallOpacityController react when colliders
                    // enter or leave the wall area.
                    innerHouseMiddle.AddComponent<BoxCollider2D>();
                    innerHouseMiddle.GetComponent<BoxCollider2D>().isTrigger = true;
                    innerHouseMiddle.AddComponent<HouseWallOpacityController>();
                }
            }
        }

        #region house

        public void SetHouse(House house)
        {
            this.house = house;
        }

        public House GetHouse()
        {
            return house;
        }

        #endregion
        #region houseItems

        public GameObject GetHouseItemGameObject(int x, int y)
        {
            if (houseItemGameObjects.TryGetValue(new Vector2Int(x,y), out GameObject houseItemGameObject))
            {
                return houseItemGameObject;
            }
            return null;
        }

        public List<HouseItem> GetHouseItems()
        {
            return houseItems;
        }

        public void SetHouseItems(List<HouseItem> houseItems)
        {
            this.houseItems = houseItems;
        }

        public void PlaceHouseItems()
        {
            foreach (HouseItem houseItem in houseItems)
            {
                PlaceHouseItem(houseItem);
            }
        }

        public void AddHouseItem(HouseItem houseItem)
        {
            houseItems.Add(houseItem);
        }

        public void RemoveHouseItem(int houseItemX, int houseItemY)
        {
            // The first item at the given coordinates is removed. If no item matches, nothing
            // changes.
            HouseItem houseItem = houseItems.Find(x => x.X == houseItemX && x.Y == houseItemY);
            if (houseItem != null)
            {
                // The item is removed from the list even when it has no placed object.
                if (houseItemGameObjects.TryGetValue(new Vector2Int(houseItemX, houseItemY), out GameObject houseItemGameObject))
                {
                    Destroy(houseItemGameObject);
                    houseItemGameObjects.Remove(new Vector2Int(houseItemX, houseItemY));
                }
                houseItems.Remove(houseItem);
            }
        }

        public void PlaceHouseItem(HouseItem houseItem)
        {
            // X is scaled by the unit width and shifted by 0.16. Y is scaled by the unit height
            // and negated so rows grow downward.
            float x = houseItem.X * HouseItem.WIDTH_PER_UNIT + 0.16f;
            float y = houseItem.Y * HouseItem.HEIGHT_PER_UNIT * -1;

            GameObject furniture = Instantiate(FurniturePrefab);
            furniture.transform.position = new Vector3(x, y, 0);
            FurnitureController furnitureController = furniture.GetComponent<FurnitureController>();
            furnitureController.SortingOrder = dynamicItemLayerOrder;
            furnitureController.HouseItem = houseItem;
            // Dictionary.Add throws if an object already exists at these coordinates, so the same
            // item cannot be placed twice.
            houseItemGameObjects.Add(new Vector2Int(houseItem.X, houseItem.Y), furniture);
        }

        #endregion
    }
}
