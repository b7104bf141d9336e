/*
 * Passes house details from a successful reply, including inner size and owner, to the
 * HouseController. Failed replies, or a scene without a HouseController object, are ignored.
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
    public class HouseDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (HouseDataResponse)message;

            if (response.Success)
            {
                var houseControllerObject = GameObject.Find("HouseController");

                if (houseControllerObject != null)
                {
                    // Unlike the House in HouseBuildResponseHandler, this one also carries
                    // InnerHeight, InnerWidth and CharacterId.
                    var house = new House()
                    {
                        Id = response.HouseId,
                        LotId = response.LotId,
                        X = response.HouseX,
                        Y = response.HouseY,
                        InnerHeight = response.HouseInnerHeight,
                        InnerWidth = response.HouseInnerWidth,
                        CharacterId = response.CharacterId
                    };

                    var houseController = houseControllerObject.GetComponent<HouseController>();
                    // The house goes only to SetHouse; nothing is added to a
                    // BuildingAreaController here.
                    houseController.SetHouse(house);
                }
            }
        }
    }
}
