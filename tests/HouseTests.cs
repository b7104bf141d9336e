/*
 * Each test builds a house on lot 1, walks into it, places the stool from the inventory and reads
 * the house listing the screen prints. Leaving and re-entering shows that the stool comes back
 * where it stood. Stool picks the stool's line out of a screen so two screens can be compared.
 */
using Xunit;

namespace Tests
{
    // Jobs inside the character's own house: its content and the furniture (the stool).
    public class HouseTests : ServerTest
    {
        /// <summary>
        /// Three DownArrows select the fourth item, the stool; Return puts it on the action bar,
        /// and Space places it.
        /// </summary>
        private static readonly string[] PlaceStool = { "key I", "key DownArrow", "key DownArrow", "key DownArrow", "key Return", "key Escape", "key Space", "wait 0.5" };

        // The placed stool, where the world shows it.
        private static string Stool(string screen)
        {
            // Array.Find returns null when no line matches, which the NotNull check below relies
            // on.
            return System.Array.Find(screen.Split('\n'), line => line.StartsWith("  Stool at "));
        }

        [Fact]
        public void TheHouseOpensWithItsInnerSizeAndTheFurnitureTheServerKeeps()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.GoToLotSign);

            string screen = client.Do(Play.BuildHouseAndEnter);
            // The house is its own channel, 101, separate from the building area's channel 2.
            Assert.Contains("Player in channel 101 (House)", screen);
            Assert.Contains("  Inside house 1, 8x6\n", screen);

            string stool = Stool(client.Do(PlaceStool));
            // Holding S walks out through the door back to the building area.
            Assert.Contains("Player in channel 2 (BuildingArea)", client.Do("hold S 0.6", "wait 1"));

            screen = client.Do("hold W 0.6", "wait 1");
            Assert.Contains("  Inside house 1, 8x6\n", screen);
            // The stool line after re-entering must equal the one from before, position included.
            Assert.Equal(stool, Stool(screen));
        }

        [Fact]
        public void FurnitureIsPlacedAheadFromTheInventoryAndRemovedBackIntoIt()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.GoToLotSign);
            client.Do(Play.BuildHouseAndEnter);

            Assert.NotNull(Stool(client.Do(PlaceStool)));
            // Once placed, the stool is no longer in the inventory.
            Assert.DoesNotContain("Stool 1", client.Do("key I"));

            // R removes the placed stool, and the wait lets the removal come back.
            Assert.DoesNotContain("  Stool at", client.Do("key Escape", "key R", "wait 0.5"));
            // The stool returns on the inventory's second page.
            Assert.Contains("Stool 1\n", client.Do("key I", "click ItemsPageDownButton"));
        }
    }
}
