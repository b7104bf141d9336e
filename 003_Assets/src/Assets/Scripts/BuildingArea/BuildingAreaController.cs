/*
 * Runs one building area's scene objects on the client. On Start it asks the server for the area's
 * data, keyed by the current channel's reference id, and SetBuildingArea then places fences on the
 * closed sides through the LotController on the same GameObject. Houses are kept both as data in
 * one list and as spawned prefabs in another. BuildHouse places a prefab inside its lot and also
 * records the house on that lot, and RemoveHouse undoes both. Interactable objects registered here
 * are removed from the global InteractableObjectManager when this object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using NetworkManagement;
using Server.MessageProtocol;

namespace BuildingArea
{
    public class BuildingAreaController : MonoBehaviour
    {
        public GameObject HousePrefab;

        /// <summary>
        /// House data. SetHouses replaces the whole list, and BuildHouses rebuilds the prefabs from
        /// it.
        /// </summary>
        private List<House> houses = new List<House>();
        /// <summary>
        /// Spawned house prefabs, each with a HouseData that points back to its House; RemoveHouse
        /// matches on that to find what to destroy.
        /// </summary>
        private List<GameObject> houseGameObjects = new List<GameObject>();

        private BuildingArea buildingArea = new BuildingArea();

        /// <summary>
        /// Objects this area put into the global interactable registry, kept so OnDestroy removes
        /// exactly these.
        /// </summary>
        private List<GameObject> localInteractableObjects = new List<GameObject>();

        public void AddInteractableObject(GameObject interactableObject)
        {
            localInteractableObjects.Add(interactableObject);
        }

        public void RemoveInteractableObject(GameObject interactableObject)
        {
            localInteractableObjects.Remove(interactableObject);
        }

        /// <summary>
        /// Looked up on every call rather than cached, so a LotController must sit on this same
        /// GameObject.
        /// </summary>
        public LotController GetLotController()
        {
            return GetComponent<LotController>();
        }

        public FarmAreaFieldController GetFarmAreaFieldController()
        {
            return GetComponent<FarmAreaFieldController>();
        }

        private void Start()
        {
            var buildingAreaDataRequest = new BuildingAreaDataRequest();
            buildingAreaDataRequest.BuildingAreaId = GameManager.CurrentChannel.ReferenceId;

            // The awaited response, with an expected count of one, is registered before the
            // request is sent, so the reply can't arrive untracked.
            MessageManager.AddAwatedResponse(BuildingAreaDataResponse.TypeId);
            MessageManager.SetAwatedResponseExpectedCount(BuildingAreaDataResponse.TypeId, 1);
            NetworkManagement.NetworkManagement.UdpSocket.Send(buildingAreaDataRequest);
        }

        public void SetBuildingArea(BuildingArea buildingArea)
        {
            this.buildingArea = buildingArea;

            // Fences depend on the side flags, so they are placed only after the new area is
            // stored.
            SetupGates();
        }

        /// <summary>
        /// A closed side gets a fixed set of fence pieces at hard-coded world positions: two pieces
        /// for north and south, five for east and west. An open side gets none.
        /// </summary>
        private void SetupGates()
        {
            if (buildingArea.NorthOpen == false)
            {
                GetLotController().CreateFence(14.4f, -5.34f, "bottom_left", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(14.72f, -5.34f, "bottom_right", Fence.CollisionSizeVertical);

            }

            if (buildingArea.EastOpen == false)
            {
                GetLotController().CreateFence(24.0f, -14.08f, "bottom_right", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(23.68f, -14.08f, "top_left", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(23.68f, -14.40f, "vertical", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(23.68f, -14.72f, "bottom_left", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(24.0f, -14.72f, "bottom_right", Fence.CollisionSizeVertical);
            }

            if (buildingArea.SouthOpen == false)
            {
                GetLotController().CreateFence(14.4f, -24.0f, "bottom_left", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(14.72f, -24.0f, "bottom_right", Fence.CollisionSizeVertical);
            }

            if (buildingArea.WestOpen == false)
            {
                GetLotController().CreateFence(4.68f, -14.08f, "bottom_left", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(5.0f, -14.08f, "top_right", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(5.0f, -14.40f, "vertical", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(5.0f, -14.72f, "bottom_right", Fence.CollisionSizeVertical);
                GetLotController().CreateFence(4.68f, -14.72f, "bottom_left", Fence.CollisionSizeVertical);
            }
        }

        public void SetHouses(List<House> houses)
        {
            this.houses = houses;
        }

        public void BuildHouses()
        {
            // Remove houses
            foreach (var gameObject in houseGameObjects)
            {
                // Destroy takes effect at the end of the frame, and the list is not changed inside
                // this loop, so iterating it here is fine; it is emptied just after.
                Destroy(gameObject);
            }

            houseGameObjects.Clear();

            // Build houses
            foreach (House house in houses)
            {
                // A house whose lot can't be found is skipped by BuildHouse without any message.
                BuildHouse(house);
            }
        }

        public void AddHouse(House house)
        {
            houses.Add(house);
        }

        public void BuildHouse(House house)
        {
            // When no lot area has this lot id, nothing is recorded and no prefab is spawned.
            if (GetLotController().TryGetLotArea(house.LotId, out var lotArea))
            {
                var lot = lotArea.GetComponent<LotData>().Lot;

                lot.Houses.Add(house);

                // 32 / 100 = 0.32
                float stepSize = 32f / 100f;

                // House coordinates count from 1, so X = 1 sits at the lot's origin. Example:
                // house.X = 3 and lot.X = 10 give 2 * 0.32 + 10 * 0.32 = 3.84. house.Y = 2 and
                // lot.Y = 5 give -0.32 - 1.6 = -1.92, since grid y grows downward.
                float xPos = (house.X - 1) * stepSize + lot.X * stepSize;
                float yPos = ((house.Y - 1) * -1) * stepSize - lot.Y * stepSize;

                // Every house is shifted 1.28 right and 1.28 down from the computed point. In the
                // example above, (3.84, -1.92) becomes (5.12, -3.2).
                float offset = 1.28f;
                float newX = xPos + offset;
                float newY = yPos - offset;

                GameObject gameObject = Instantiate(HousePrefab);
                // The sorting order is taken from GameManager's current character order.
                gameObject.GetComponent<HouseData>().SetSortingOrder(GameManager.CurrentCharacterOrder);
                gameObject.transform.position = new Vector3(newX, newY, 0);
                // As a child of the lot area, the house is destroyed along with that lot area.
                gameObject.transform.SetParent(lotArea.transform);

                var houseData = gameObject.GetComponent<HouseData>();
                houseData.House = house;

                houseGameObjects.Add(gameObject);
            }
        }

        public void RemoveHouse(int houseId)
        {
            // Only the first house with this id is removed; an id that isn't present does nothing.
            House houseToRemove = houses.Find(h => h.Id == houseId);

            if (houseToRemove != null)
            {
                var lot = GetLotController().GetLots().Find(x => x.Id == houseToRemove.LotId);
                lot.Houses.Remove(houseToRemove);

                // Matches are gathered and taken out of the list after the loop, because removing
                // from a List inside its own foreach throws.
                var gameObjectsToRemove = new List<GameObject>();

                foreach (GameObject gameObject in houseGameObjects)
                {
                    HouseData houseData = gameObject.GetComponent<HouseData>();

                    if (houseData.House.Id == houseToRemove.Id)
                    {
                        gameObjectsToRemove.Add(gameObject);
                        Destroy(gameObject);
                    }
                }

                foreach (var gameObjectToRemove in gameObjectsToRemove)
                {
                    houseGameObjects.Remove(gameObjectToRemove);
                }
                houses.Remove(houseToRemove);
            }
        }

        public List<House> GetHouses()
        {
            return houses;
        }

        void OnDestroy()
        {
            // Unregisters only the objects this area added, then forgets them.
            foreach (var localInteractableObject in localInteractableObjects)
            {
                Game.InteractableObjectManager.RemoveInteractableObject(localInteractableObject);
            }

            localInteractableObjects.Clear();
        }
    }
}
