/*
 * Drives a GameClient against the in-process server by typed commands and checks the result in the
 * screen text. One test places a town portal, removes it while standing beside it, then places it
 * again and travels through it. Another shows that the home portal is refused until a home is set
 * at lot 1's sign. The last shows that the loot object gives its item once and then disappears.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    // Jobs of the teleporters (town portal 22, home portal 23) and of the town's loot object.
    public class PortalTests : ServerTest
    {
        [Fact]
        public void ATownPortalIsRemovedByItsOwnerBesideItAndTakesItsOwnerFromTheBuildingAreaToTheTown()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do("hold W 0.5", "wait 1");
            // Walks the selection down four items in the inventory. Return then uses that item,
            // Escape closes the inventory and a short S tap sets the facing.
            client.Do(Play.SelectItem(4));
            client.Do("key Return", "key Escape", "hold S 0.02");
            // Group 1 captures the player's status line, channel 2 included. (?s:.*) lets the town
            // portal at x 14.40 appear any number of lines later.
            Match placed = Regex.Match(client.Do("key Space", "wait 0.5"), "(Player in channel 2 .* at \\(.*?\\))(?s:.*)\n  Portal \\(Town\\) at \\(14\\.40, ");
            Assert.True(placed.Success);

            // The owner beside the portal removes it without stepping in, and stays where it stood.
            string screen = client.Do("key R", "wait 0.5");
            Assert.DoesNotContain("  Portal (Town)", screen);
            // The unchanged status line shows that removing the portal did not move the player.
            Assert.Contains(placed.Groups[1].Value, screen);

            Assert.Contains("  Portal (Town) at (14.40, ", client.Do("key Space", "wait 0.5"));
            // Stepping down into the placed portal puts the player in channel 1 at x 0.64.
            Assert.Contains("Player in channel 1 (UnityScene) at (0.64, -", client.Do("hold S 0.3", "wait 1"));
        }

        [Fact]
        public void AHomePortalNeedsAHome()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.SelectItem(5));
            Assert.Contains("  Portal\n  Set a home first.\n", client.Do("key Return", "key Escape", "key Space", "wait 0.3"));

            client.Do("key Escape");
            client.Do(Play.GoToLotSign);
            // The two confirmations at the sign, the second after RightArrow changes the choice,
            // give the player the home that the same portal item needs.
            client.Do("key E", "key Return", "wait 0.5", "key E", "key RightArrow", "key Return", "wait 0.5", "key Escape");
            client.Do("hold D 0.96", "hold S 0.3");
            Assert.Contains("  Portal (Lot) at (14.08, -11.52)\n", client.Do("key Space", "wait 0.5"));
        }

        [Fact]
        public void TheLootObjectGivesItsItemOnceAndIsGone()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            // A tiny step left and E pick up the loot, so its line no longer shows.
            Assert.DoesNotContain("  Loot at", client.Do("hold A 0.05", "key E", "wait 0.5"));
            // The picked-up seeds appear in the inventory, indented by three spaces.
            Assert.Contains("   Wheat seed 6\n", client.Do("key I"));
        }
    }
}
