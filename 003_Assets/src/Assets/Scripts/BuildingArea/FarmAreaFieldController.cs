/*
 * Creates, updates and destroys the farm field objects that sit on lots. BuildFarmAreaField turns
 * a field's lot-relative grid cell into a world position and calls CreateFarmField.
 * CreateFarmField instantiates the "Field" prefab, indexes it under a "lotId_x_y" key, and styles
 * it through UpdateFarmField. UpdateFarmField swaps sprites by state and adds or removes the Crop
 * component plus its interactable registrations. Every lookup, update and destroy goes through the
 * same string key, and the set manager is updated whenever a field is built or destroyed.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace BuildingArea
{
    public class FarmAreaFieldController: MonoBehaviour
    {
        public FarmAreaFieldSetManager FarmAreaFieldSetManager = new FarmAreaFieldSetManager();

        /// <summary>
        /// Holds one object per field, keyed by the string from
        /// getFarmAreaFieldGameObjectIdentifier.
        /// </summary>
        private Dictionary<string, GameObject> farmAreaFieldGameObjects = new Dictionary<string, GameObject>();

        /// <summary>
        /// World size of one grid cell, used for both axes.
        /// </summary>
        private float farmAreaFieldSize = 0.32f;

        public BuildingAreaController GetBuildingAreaController()
        {
            return GetComponent<BuildingAreaController>();
        }

        public LotController GetLotController()
        {
            return GetComponent<LotController>();
        }


        public void BuildFarmAreaField(FarmAreaField farmAreaField)
        {
            // Nothing is built when the lot has no area object.
            if (GetLotController().TryGetLotArea(farmAreaField.LotId, out GameObject lotAreaGameObject))
            {
                Lot lot = lotAreaGameObject.GetComponent<LotData>().Lot;

                // Grid X is 1-based and offset by the lot's X. For example, field X=3 in a lot
                // with X=2 gives (2+2)*0.32 = 1.28.
                float x = (farmAreaField.X - 1) * farmAreaFieldSize + lot.X * farmAreaFieldSize;
                // Y is negated so rows grow downward. For example, field Y=1 in a lot with Y=4
                // gives 0 - 1.28 = -1.28.
                float y = (farmAreaField.Y - 1) * -1 * farmAreaFieldSize - lot.Y * farmAreaFieldSize;
                CreateFarmField(x, y, farmAreaField, lotAreaGameObject);
                // The field is always recorded as BLANK here, whatever state it arrives with.
                FarmAreaFieldSetManager.AddSetFarmField(farmAreaField.LotId, farmAreaField.X, farmAreaField.Y, FarmAreaFieldType.BLANK);
            }
        }

        private string getFarmAreaFieldGameObjectIdentifier(FarmAreaField farmAreaField)
        {
            return getFarmAreaFieldGameObjectIdentifier(farmAreaField.LotId, farmAreaField.X, farmAreaField.Y);
        }

        private string getFarmAreaFieldGameObjectIdentifier(int lotId, int x, int y)
        {
            // For example, lot 7, x 3, y 1 gives "7_3_1".
            return string.Format("{0}_{1}_{2}", lotId, x, y);
        }

        /// <summary>
        /// Returns false and changes nothing when no object exists for the key.
        /// </summary>
        public bool DestroyFarmField(int lotId, int x, int y)
        {
            if (farmAreaFieldGameObjects.TryGetValue(getFarmAreaFieldGameObjectIdentifier(lotId, x, y), out GameObject farmAreaFieldGameObject))
            {
                FarmAreaFieldSetManager.RemoveSetFarmField(lotId, x, y);

                // Unity destroys the object at the end of the frame, so the reference is still
                // usable by the next line.
                Destroy(farmAreaFieldGameObject);
                GetBuildingAreaController().RemoveInteractableObject(farmAreaFieldGameObject);
                farmAreaFieldGameObjects.Remove(getFarmAreaFieldGameObjectIdentifier(lotId, x, y));

                return true;
            }
            return false;
        }

        public bool TryGetFarmAreaFieldGameObject(int lotId, int x, int y, out GameObject farmAreaFieldGameObject)
        {
            if (farmAreaFieldGameObjects.TryGetValue(getFarmAreaFieldGameObjectIdentifier(lotId, x, y), out farmAreaFieldGameObject))
            {
                return true;
            }
            return false;
        }

        public void UpdateFarmField(FarmAreaField farmAreaField)
        {
            if (TryGetFarmAreaFieldGameObject(farmAreaField.LotId, farmAreaField.X, farmAreaField.Y, out GameObject farmAreaFieldGameObject))
            {
                // The sprite name chosen for the field's state selects a resource folder. Each
                // loaded sprite fills one part of the object.
                string sprite = FarmAreaFieldSpriteFactory.GetSprite(farmAreaField);
                Sprite[] sprites = Resources.LoadAll<Sprite>(string.Format("Sprites/{0}", sprite));
                // A single sprite means a one-part field. The top part and the bottom's capsule
                // collider are removed, and the bottom shows the sprite.
                if (sprites.Length == 1)
                {
                    Destroy(farmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FieldTop);
                    Destroy(farmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FieldBottom.GetComponent<CapsuleCollider2D>());
                    farmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FieldBottom.GetComponent<SpriteRenderer>().sprite = sprites[0];
                }
                else if (sprites.Length == 2)
                {
                    farmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FieldTop.GetComponent<SpriteRenderer>().sprite = sprites[0];
                    farmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FieldBottom.GetComponent<SpriteRenderer>().sprite = sprites[1];
                }

                FarmAreaFieldData farmAreaFieldData = farmAreaFieldGameObject.GetComponent<FarmAreaFieldData>();
                farmAreaFieldData.FarmAreaField = farmAreaField;

                // An interactable field gets a Crop component and is registered with both
                // managers, which makes it harvestable through Crop.Interact.
                if (farmAreaFieldData.FarmAreaField.IsInteractable)
                {
                    farmAreaFieldGameObject.AddComponent<Crop>();

                    InteractableObjectManager.AddInteractableObject(farmAreaFieldGameObject);
                    GetBuildingAreaController().AddInteractableObject(farmAreaFieldGameObject);
                }
                else
                {
                    Crop crop = farmAreaFieldGameObject.GetComponent<Crop>();
                    // Unregistration runs only when a Crop is present, so a field that never
                    // became interactable is left alone.
                    if (crop != null)
                    {
                        Destroy(crop);
                        InteractableObjectManager.RemoveInteractableObject(farmAreaFieldGameObject);
                        GetBuildingAreaController().RemoveInteractableObject(farmAreaFieldGameObject);
                    }
                }
            }           
        }

        public void CreateFarmField(float x, float y, FarmAreaField farmAreaField, GameObject lotAreaGameObject)
        {
            GameObject farmFieldGameObject = Instantiate(Resources.Load("Field")) as GameObject;
            farmFieldGameObject.GetComponent<FarmAreaFieldData>().FarmAreaField = farmAreaField;
            // The top part draws above the character's sorting order and the bottom part just
            // below it.
            farmFieldGameObject.GetComponent<FarmAreaFieldData>().FieldTop.GetComponent<Renderer>().sortingOrder = GameManager.CurrentCharacterOrder + 5;
            farmFieldGameObject.GetComponent<FarmAreaFieldData>().FieldBottom.GetComponent<Renderer>().sortingOrder = GameManager.CurrentCharacterOrder - 1;
            farmFieldGameObject.transform.position = new Vector3(x, y, 0);

            // The object must be indexed before UpdateFarmField, which looks it up by this key and
            // would otherwise do nothing. Dictionary.Add throws if the same lot and cell is
            // created twice.
            farmAreaFieldGameObjects.Add(getFarmAreaFieldGameObjectIdentifier(farmAreaField), farmFieldGameObject);
            UpdateFarmField(farmAreaField);

            // SetParent keeps the world position by default, so the position set earlier stays
            // valid.
            farmFieldGameObject.transform.SetParent(lotAreaGameObject.transform);
        }
    }
}
