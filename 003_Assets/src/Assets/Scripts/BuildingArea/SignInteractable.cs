/*
 * Shows the lot information window for a sign and sends the lot requests chosen in it. Interact
 * picks the text and buttons from the lot. The owner can build or remove a house and set home, a
 * lot for sale can be bought, and any other lot only shows a notice. Each button sends a UDP
 * request and closes the window. The Lot setter rebuilds an open window so it reflects updated lot
 * data.
 */
using UnityEngine;
using UI;
using Server.MessageProtocol;
using System.Collections.Generic;
using Game;
using Inventory;
using Audio;

namespace BuildingArea
{
    public class SignInteractable : MonoBehaviour, Interactable
    {
        private Lot lot;
        /// <summary>
        /// Window opened by the last Interact, kept so that button handlers and refreshes can close
        /// it.
        /// </summary>
        private Window lotSignWindow;
        public Lot Lot
        {
            get { return lot; }

            set 
            {
                lot = value;
                RefreshLotSignWindow();
            }
        }

        public void Interact()
        {
            string textContent = string.Empty;
            var actionButtons = new List<WindowContentActionButtonData>();

            // Ownership is checked before sale state, so an owner never sees the buy option for
            // their own lot.
            if (this.Lot.CharacterId == Game.GameManager.CurrentCharacterId)
            {
                textContent = Localization.Manager.GetLocalizedValue("sign_lot_is_yours");

                // With no house, the build button and the price line appear; otherwise the remove
                // button appears.
                if (this.Lot.Houses.Count == 0)
                {
                    actionButtons.Add(
                        new WindowContentActionButtonData()
                        {
                            Text = Localization.Manager.GetLocalizedValue("lot_house_build"),
                            Call = () => { BuildHouse(); }
                        }
                    );

                    // The build price is appended on a new line after the ownership text.
                    textContent = $"{textContent}{System.Environment.NewLine}{Localization.Manager.GetLocalizedValue("lot_house_build_price", this.Lot.HousePrice)}";
                }
                else
                {
                    actionButtons.Add(
                        new WindowContentActionButtonData()
                        {
                            Text = Localization.Manager.GetLocalizedValue("lot_house_remove"),
                            Call = () => { RemoveHouse(); }
                        }
                    );
                }

                actionButtons.Add(
                    new WindowContentActionButtonData()
                    {
                        Text = Localization.Manager.GetLocalizedValue("lot_house_set_home"),
                        Call = () => { SetHome(); }
                    }
                );
            }
            else if (this.Lot.IsForSale)
            {
                textContent = Localization.Manager.GetLocalizedValue("sign_lot_buy", this.Lot.Price);
                actionButtons.Add(
                    new WindowContentActionButtonData()
                    {
                        Text = Localization.Manager.GetLocalizedValue("sign_lot_action_buy"),
                        Call = () => { BuyLot(); }
                    }
                );
            }
            else
            {
                textContent = Localization.Manager.GetLocalizedValue("sign_lot_not_for_sale");
            }

            // The reference is overwritten on each call, so CloseLotSignWindow acts on the newest
            // window.
            lotSignWindow = WindowFactory.CreateTextWindow(Localization.Manager.GetLocalizedValue("lot_information"), textContent, actionButtons);
        }

        public void BuyLot()
        {
            NetworkManagement.NetworkManagement.UdpSocket.Send(new LotBuyRequest() { LotId = this.Lot.Id });
            CloseLotSignWindow();
        }

        public void BuildHouse()
        {
            // The build sound plays now and is queued again for 200 ms later. Play won't restart
            // it if it is still playing, but the delayed path starts it regardless.
            FindObjectOfType<AudioManager>().Play("HouseBuild");
            NetworkManagement.NetworkManagement.UdpSocket.Send(new HouseBuildRequest() { LotId = this.Lot.Id });
            CloseLotSignWindow();
            FindObjectOfType<AudioManager>().PlayDelayed("HouseBuild", 200);
        }

        public void SetHome()
        {
            NetworkManagement.NetworkManagement.UdpSocket.Send(new LotSetHomeRequest() { LotId = this.Lot.Id });
            CloseLotSignWindow();
        }

        public void RemoveHouse()
        {
            // The request targets Houses[0]. The delayed removal sound is queued whether or not a
            // request was sent.
            if (this.Lot.Houses.Count > 0)
            {
                NetworkManagement.NetworkManagement.UdpSocket.Send(new HouseRemoveRequest() { HouseId = this.Lot.Houses[0].Id });
                CloseLotSignWindow();
            }
            FindObjectOfType<AudioManager>().PlayDelayed("HouseRemove", 200);
        }

        public void CloseLotSignWindow()
        {
            if (lotSignWindow != null)
            {
                lotSignWindow.CloseWindow();
                lotSignWindow = null;
            }
        }

        public void RefreshLotSignWindow()
        {
            // The window refreshes only when one is open: it is closed and rebuilt by Interact
            // from the new Lot, for example after UpdateLot changes the owner or sale state.
            if (lotSignWindow != null)
            {
                CloseLotSignWindow();
                Interact();
            }
        }
    }
}
