/*
 * Each test enters the town, turns to the NPC or the merchant and trades through its window. Gold
 * and item counts are read from the screen after each purchase or sale. A new character starts
 * with 500 gold and two town teleporters, and the prices follow from that.
 */
using Xunit;

namespace Tests
{
    // Jobs of the town's NPC (below the new character) and merchant (to its right).
    public class MerchantTests : ServerTest
    {
        /// <summary>
        /// A short D hold turns the player toward the merchant on the right, and E talks to it.
        /// </summary>
        private static readonly string[] Trade = { "hold D 0.05", "key E" };

        [Fact]
        public void TheNpcTellsItsTalk()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            // Without moving, E reaches the NPC the new character faces.
            Assert.Contains("[WindowCanvas]\n  Villager\n  Welcome to town!", client.Do("key E"));
        }

        [Fact]
        public void TheMerchantOffersToBuyAndToSell()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            // The window opens with Buy selected, ahead of Sell.
            Assert.Contains("  Trader\n  Welcome! Do you want to buy or sell?\n  >[Buy] WindowContentActionButton(Clone)\n   [Sell]", client.Do(Trade));
        }

        [Fact]
        public void BuyingAddsTheItemAndCostsItsPriceUntilTheGoldRunsOut()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Trade);

            // Return takes Buy, and three DownArrows move to the fourth offer, the town
            // teleporter.
            string screen = client.Do("key Return", "wait 0.3", "key DownArrow", "key DownArrow", "key DownArrow");
            Assert.Contains("   Wheat seed for 5\n   Hat for 40\n   Closet for 60\n  >Town teleporter for 100\n", screen);
            Assert.Contains("  500\n", screen);

            screen = client.Do("key Return", "wait 0.3");
            // 500 gold minus the teleporter's 100 leaves 400, and the teleporter count rises from
            // 2 to 3.
            Assert.Contains("  400\n", screen);
            Assert.Contains("  Town teleporter\n  100\n  3\n", screen);

           // Four more purchases of 100 each spend the remaining 400, so at 0 gold the offer is
           // marked too dear and Buy is disabled.
           for (int i = 0; i < 4; i++)
            {
                screen = client.Do("key Return", "wait 0.3");
            }
            Assert.Contains("  >Town teleporter for 100 (too dear)\n", screen);
            Assert.Contains("   [Buy] WindowContentActionButton(Clone) (off)\n", screen);
        }

        [Fact]
        public void SellingPaysTheMerchantsPriceAndAnItemHeDoesNotBuyIsKept()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Trade);

            // RightArrow selects Sell, and the sale list opens on the pick, for which the merchant
            // pays 0.
            string screen = client.Do("key RightArrow", "key Return", "wait 0.3");
            Assert.Contains("  Pick\n  0\n", screen);
            // Trying to sell the pick is refused, and the pick stays in the inventory.
            Assert.Contains("The merchant does not buy this item.", client.Do("key Return"));

            client.Do("key Escape");
            client.Do(Trade);
            // The window is opened again, and four DownArrows reach the town teleporter, which
            // sells for 50 with 2 held.
            screen = client.Do("key RightArrow", "key Return", "wait 0.3", "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow", "wait 0.3");
            Assert.Contains("  Town teleporter\n  50\n  2\n", screen);

            screen = client.Do("key Return", "wait 0.3");
            // 500 gold plus 50 makes 550, and one teleporter is left.
            Assert.Contains("  550\n", screen);
            Assert.Contains("Town teleporter 1", screen);
        }
    }
}
