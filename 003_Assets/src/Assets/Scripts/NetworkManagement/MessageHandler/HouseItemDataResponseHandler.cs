/*
 * Rebuilds a house's furniture list from a stream of per-item server replies and applies it to the
 * scene's house controller. In batch mode each reply carries one item plus the batch total, and
 * items are buffered in static state shared by every handler instance. When the buffer length
 * equals that total, a copy is handed to the controller and placed. A new transmission id, or a
 * gap of more than 500 ms between replies, empties the buffer so a fresh batch starts clean. In
 * single mode, or when a batch overflows its total, the reply adds or updates one item at its X
 * and Y coordinates.
 */
using System;
using System.Collections.Generic;

using MessageProtocolInterface;
using BuildingArea;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class HouseItemDataResponseHandler.
    /// </summary>
    public class HouseItemDataResponseHandler : IMessageHandler
    {
        /// <summary>
        /// Items collected so far for the current transmission; static, so every instance appends
        /// to the same list.
        /// </summary>
        private static List<HouseItem> houseItems = new List<HouseItem>();
        /// <summary>
        /// Arrival time of the previous reply, used by the 500 ms gap check below.
        /// </summary>
        private static DateTime lastReceivedMessage = DateTime.Now;
        /// <summary>
        /// Starts as a fresh random Guid, so the first reply is treated as a new transmission.
        /// </summary>
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            Server.MessageProtocol.HouseItemDataResponse houseItemDataResponseMessage = (Server.MessageProtocol.HouseItemDataResponse)message;

            if (houseItemDataResponseMessage.TransmissionId != transmissionId)
            {
                HouseItemDataResponseHandler.houseItems.Clear();
                HouseItemDataResponseHandler.transmissionId = houseItemDataResponseMessage.TransmissionId;
            }

            // Example: replies at 0 ms and 300 ms share the buffer; a reply at 900 ms finds 600 ms
            // elapsed and restarts collection.
            if ((DateTime.Now - HouseItemDataResponseHandler.lastReceivedMessage).TotalMilliseconds > 500)
            {
                HouseItemDataResponseHandler.houseItems.Clear();
            }

            HouseItemDataResponseHandler.lastReceivedMessage = DateTime.Now;

            // if data response mode is batch
            if (houseItemDataResponseMessage.DataResponseMode == Server.MessageProtocol.HouseItemDataResponse.Mode.AllData)
            {
                // Tells the message manager how many replies of this type to expect, using the
                // total that every reply of the batch carries.
                MessageManager.SetAwatedResponseExpectedCount(Server.MessageProtocol.HouseItemDataResponse.TypeId, houseItemDataResponseMessage.HouseItemCount);

                // A total of zero adds nothing and places nothing.
                if (houseItemDataResponseMessage.HouseItemCount > 0)
                {
                    HouseItemDataResponseHandler.houseItems.Add(
                        HouseItemDataResponseToHouseItem(houseItemDataResponseMessage));

                    // Example: HouseItemCount 3 places the house on the third reply, when the
                    // buffer holds exactly three items.
                    if (HouseItemDataResponseHandler.houseItems.Count == houseItemDataResponseMessage.HouseItemCount)
                    {
                        UnityEngine.GameObject houseControllerGameObject = UnityEngine.GameObject.Find("HouseController");

                        if (houseControllerGameObject != null)
                        {
                            BuildingArea.HouseController houseController = houseControllerGameObject.GetComponent<BuildingArea.HouseController>();

                            // A new list is passed so a later Clear of the shared buffer does not
                            // empty the controller's list; the item objects themselves are shared.
                            houseController.SetHouseItems(new List<HouseItem>(HouseItemDataResponseHandler.houseItems));

                            houseController.PlaceHouseItems();
                        }
                    }
                    else if (HouseItemDataResponseHandler.houseItems.Count > houseItemDataResponseMessage.HouseItemCount 
                        && houseItemDataResponseMessage.TransmissionId == HouseItemDataResponseHandler.transmissionId)
                    {
                        // Switching the mode lets the single-data block below handle this same
                        // reply as one added or updated item.
                        houseItemDataResponseMessage.DataResponseMode = Server.MessageProtocol.HouseItemDataResponse.Mode.SingleData;
                    }
                }
            }

            // if data response mode is single
            if (houseItemDataResponseMessage.DataResponseMode == Server.MessageProtocol.HouseItemDataResponse.Mode.SingleData)
            {
                UnityEngine.GameObject houseControllerGameObject = UnityEngine.GameObject.Find("HouseController");

                if (houseControllerGameObject != null)
                {
                    BuildingArea.HouseController houseController = houseControllerGameObject.GetComponent<BuildingArea.HouseController>();

                    // Matches an existing item by grid position only; List.Find returns null when
                    // nothing matches.
                    HouseItem houseItem = houseController.GetHouseItems()
                        .Find(x => x.X == houseItemDataResponseMessage.HouseItemX
                        && x.Y == houseItemDataResponseMessage.HouseItemY);

                    if (houseItem == null)
                    {
                        houseItem = HouseItemDataResponseToHouseItem(houseItemDataResponseMessage);

                        houseController.AddHouseItem(houseItem);

                        houseController.PlaceHouseItem(houseItem);
                    }
                    else
                    {
                        // Only height and width are refreshed; the existing item's HouseId and
                        // ItemId stay as they were.
                        houseItem.Height = houseItemDataResponseMessage.HouseItemHeight;
                        houseItem.Width = houseItemDataResponseMessage.HouseItemWidth;

                        UnityEngine.GameObject houseItemGameObject = houseController.GetHouseItemGameObject(houseItem.X, houseItem.Y);

                        if (houseItemGameObject != null)
                        {
                            // Hands the updated item to the furniture component on the placed
                            // object, when that object exists.
                            houseItemGameObject.GetComponent<BuildingArea.FurnitureController>().HouseItem = houseItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies id, position and size fields from the reply into a new HouseItem.
        /// </summary>
        private BuildingArea.HouseItem HouseItemDataResponseToHouseItem(Server.MessageProtocol.HouseItemDataResponse houseItemDataResponse)
        {
            return new BuildingArea.HouseItem
            {
                HouseId = houseItemDataResponse.HouseId,
                ItemId = houseItemDataResponse.ItemId,
                X = houseItemDataResponse.HouseItemX,
                Y = houseItemDataResponse.HouseItemY,
                Height = houseItemDataResponse.HouseItemHeight,
                Width = houseItemDataResponse.HouseItemWidth
            };
        }
    }
}
