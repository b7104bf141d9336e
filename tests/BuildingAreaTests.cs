/*
 * Each test walks a character by held keys and reads the world listing on the screen: its channel,
 * position, lots, fences, houses and fields. It also acts on lots through E, Return and arrow
 * keys. Positions come from how long keys are held, so the hold lengths and the order of moves are
 * part of each scenario. BuyLot is reused as the step that makes lot 1 the character's.
 */
using Xunit;

namespace Tests
{
    // Jobs of the building area: its warp, lot signs, buying a lot, houses, home and fields.
    public class BuildingAreaTests : ServerTest
    {
        /// <summary>
        /// E opens the lot sign's dialog, Return takes its selected first action, and the wait lets
        /// the purchase come back before the screen is read.
        /// </summary>
        private static readonly string[] BuyLot = { "key E", "key Return", "wait 0.5" };

        [Fact]
        public void TheTownsWarpLeadsToTheBuildingAreaAndItsWarpBack()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            // Holding W for 0.5 walks up from the town start into the warp; the wait lets the area
            // change finish.
            string screen = client.Do("hold W 0.5", "wait 1");
            // Only the start of the y coordinate is matched, because its later digits depend on
            // movement timing.
            Assert.Contains("Player in channel 2 (BuildingArea) at (14.40, -6.", screen);
            Assert.Contains("  Lot 1 at (14.72, -9.28), 12x10, for sale for 100, 62 fences, 1 sign\n", screen);
            Assert.Contains("  Lot 2 at (19.20, -9.28), 12x10, not for sale, 62 fences, 1 sign\n", screen);
            // The trailing \n pins each listed line to its end, so the count of fences cannot be a
            // prefix of a longer line.
            Assert.Contains("  12 fences close the gates\n", screen);

            // Walking on up from the building area reaches its warp back to channel 1.
            Assert.Contains("Player in channel 1 (UnityScene) at (0.64, ", client.Do("hold W 0.8", "wait 1"));
        }

        [Fact]
        public void TheSignsOfferTheLotForSaleAndRefuseTheOther()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.GoToLotSign);

            Assert.Contains("  Lot\n  This lot is for sale for 100 gold.\n  >[Buy the lot]", client.Do("key E"));
            // Hold D 4.48 matches the gap between lot 1's x (14.72) and lot 2's (19.20), which
            // brings the player from one sign to the next; the short S hold lines the player up on
            // the second sign.
            Assert.Contains("  Lot\n  This lot is not for sale.\n", client.Do("key Escape", "hold D 4.48", "hold S 0.02", "key E"));
        }

        [Fact]
        public void BuyingTheLotMakesItTheCharactersForItsPrice()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.GoToLotSign);

            Assert.Contains("  Lot 1 at (14.72, -9.28), 12x10, yours,", client.Do(BuyLot));
            Assert.Contains("  This lot is yours.\n", client.Do("key E"));
            // The count stays at 7 of 60 items, and gold is 500 at the start minus the lot's 100,
            // which leaves 400.
            Assert.Contains("  7 / 60\n  400\n", client.Do("key Escape", "key I"));
        }

        [Fact]
        public void AHouseIsBuiltForItsPriceAndRemovedAndTheHomeIsSet()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.GoToLotSign);
            client.Do(BuyLot);

            // On an owned lot, the sign's first action becomes building a house.
            Assert.Contains("  A house costs 200 gold.\n  >[Build a house]", client.Do("key E"));
            Assert.Contains("  House 1 at (14.08, -8.96)\n", client.Do("key Return", "wait 0.5"));
            // 400 gold minus the house's 200 leaves 200.
            Assert.Contains("  7 / 60\n  200\n", client.Do("key I"));

            // The same E and Return on the sign now remove the house, so it leaves the listing.
            Assert.DoesNotContain("House 1", client.Do("key Escape", "key E", "key Return", "wait 0.5"));

            // RightArrow moves to the sign's next action, which makes this lot the home.
            Assert.Contains("  Home\n  This lot is your home now.\n  >[OK]", client.Do("key E", "key RightArrow", "key Return", "wait 0.5"));
        }

        [Fact]
        public void AFieldIsHoedSownWateredAndHarvestedOnTheOwnLot()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.GoToLotSign);
            client.Do(BuyLot);
            client.Do(Play.GoIntoLot);

            // The pick is the first inventory item: Return puts it on the action bar, Escape
            // closes the inventory, and Space uses it, which makes a blank field.
            Assert.Contains("  Field BLANK at (15.36, -10.24)\n", client.Do("key I", "key Return", "key Escape", "key Space"));
            // DownArrow selects the seeds, the second item, and using them sows the field.
            Assert.Contains("  Field SEEDS at", client.Do("key I", "key DownArrow", "key Return", "key Escape", "key Space"));
            Assert.Contains("  Field WATER at", client.Do("key I", "key DownArrow", "key DownArrow", "key Return", "key Escape", "key Space"));
            // The field turns GROWN after waiting, with no further input.
            Assert.Contains("  Field GROWN at", client.Do("wait 3.5"));

            // A tiny S hold lines the player up on the field, and E harvests it, so the GROWN
            // field is gone.
            Assert.DoesNotContain("  Field GROWN", client.Do("hold S 0.02", "key E", "wait 0.5"));
            // The wheat lands on the inventory's second page because the first page already holds
            // four items.
            Assert.Contains("  Wheat 1\n", client.Do("key I", "click ItemsPageDownButton"));
        }
    }
}
