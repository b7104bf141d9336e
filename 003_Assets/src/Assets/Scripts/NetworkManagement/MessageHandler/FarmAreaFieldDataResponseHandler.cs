/*
 * Applies a field update inside the building area. When the reply's Crop flag is set, every
 * interactable object whose FarmAreaFieldData matches the lot and coordinates has its Crop
 * component executed. Otherwise a FarmAreaField is built from the reply, and the controller
 * destroys any field at that spot and builds the new one. Without a BuildingAreaController object
 * the reply is ignored.
 */
using Server.MessageProtocol;
using MessageProtocolInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Warp;
using UnityEngine.U2D.Animation;
using Audio;
using Character;
using BuildingArea;

namespace NetworkManagement.MessageHandler
{
    public class FarmAreaFieldDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var buildingAreaController = GameObject.Find("BuildingAreaController");

            if (buildingAreaController != null)
            {
                var response = (FarmAreaFieldDataResponse)message;

                if (response.Crop)
                {
                    // Scans every interactable object; each match is executed, not just the first.
                    // Objects without FarmAreaFieldData or Crop are skipped.
                    foreach (var interactableObject in InteractableObjectManager.GetInteractableObjects())
                    {
                        var farmAreaFieldData = interactableObject.GetComponent<FarmAreaFieldData>();

                        if (farmAreaFieldData != null)
                        {
                            // A field is identified by the combination of lot id, X and Y, the
                            // same key the controller uses below.
                            if (farmAreaFieldData.FarmAreaField.LotId == response.LotId &&
                                farmAreaFieldData.FarmAreaField.X == response.FarmAreaFieldX &&
                                farmAreaFieldData.FarmAreaField.Y == response.FarmAreaFieldY)
                            {
                                var crop = interactableObject.GetComponent<Crop>();

                                if (crop != null)
                                {
                                    crop.Execute();
                                }
                            }
                        }
                    }
                }
                else
                {
                    var farmAreaField = new BuildingArea.FarmAreaField();
                    farmAreaField.LotId = response.LotId;
                    farmAreaField.X = response.FarmAreaFieldX;
                    farmAreaField.Y = response.FarmAreaFieldY;
                    farmAreaField.PlantId = response.PlantId;
                    // The plant type number from the reply is cast straight to
                    // BuildingArea.PlantType.
                    farmAreaField.PlantType = (BuildingArea.PlantType)response.PlantType;

                    var controller = buildingAreaController.GetComponent<FarmAreaFieldController>();

                    // The destroy runs before the build, so an existing field at the same lot and
                    // coordinates is replaced by the new one.
                    controller.DestroyFarmField(farmAreaField.LotId, farmAreaField.X, farmAreaField.Y);
                    controller.BuildFarmAreaField(farmAreaField);
                }
            }
        }
    }
}
