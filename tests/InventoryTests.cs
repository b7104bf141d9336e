/*
 * Each test opens the inventory on a new character and drives selection, equipping, the action bar
 * and trashing with keys. Checks read the item lines, where ">" marks the selected item, and the
 * detail lines under them. Play.SelectItem takes an index into the order listed below, counted
 * from 0, so 1 is the seeds, 5 the home teleporter and 6 the hat.
 */
using Xunit;

namespace Tests
{
    // Jobs of the inventory, the equipment and the action bar. A new character has, in this
    // order: pick, seeds, watering can, stool, town teleporter, home teleporter, hat.
    public class InventoryTests : ServerTest
    {
        [Fact]
        public void TheInventoryShowsFourItemsAPageTheBalanceAndTheSelectedItem()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            string screen = client.Do("key I");
            Assert.Contains("  >Pick 1\n   Wheat seed 5\n   Watering can 1\n   Stool 1\n", screen);
            // The detail lines read page 1 of 2, 7 items of 60, 500 gold, then the selected pick's
            // name, count, equip state and text.
            Assert.Contains("  1 / 2\n  7 / 60\n  500\n  0\n  Pick\n  1\n  Not equipped\n  Makes a field on your lot.\n", screen);

            // Page 2 holds the last three items, and the first of them becomes selected.
            Assert.Contains("  >Town teleporter 2\n   Home teleporter 2\n   Hat 1\n", client.Do("click ItemsPageDownButton"));
        }

        [Fact]
        public void EquippingPutsTheItemInItsSlotAndRemovingTakesItOff()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            string screen = client.Do(Play.SelectItem(6));
            Assert.Contains("  Hat\n  1\n  Not equipped\n", screen);
            // Return equips the hat, and the world shows the character wearing it.
            Assert.Contains("wearing head 1", client.Do("key Return", "wait 0.3"));
            Assert.Contains("  Head\n  EquipmentIcon: Icons/hat\n  Hat\n", client.Do("key C"));

            screen = client.Do("click RemoveButton", "wait 0.3");
            // After removal the slot is empty and RemoveButton is disabled.
            Assert.Contains("  Head\n  >[Remove] RemoveButton (off)\n", screen);
            // The player line goes straight from the position to the facing, so no "wearing" part
            // is shown.
            Assert.Contains("facing Down, camera", screen);
        }

        [Fact]
        public void TheItemsActionGoesOnTheActionBar()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            string screen = client.Do(Play.SelectItem(1));
            // Selecting an item alone puts nothing on the action bar.
            Assert.DoesNotContain("Selected item", screen);

            Assert.Contains("  Selected item: Icons/seed_wheat 5\n", client.Do("key Return", "wait 0.3"));
        }

        [Fact]
        public void HoldingTrashTakesTheItemOutOfTheInventory()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.SelectItem(1));

            // The trash button is held for 1 second.
            string screen = client.Do("hold Trash (hold) 1", "wait 0.3");

            // The item count drops from 7 to 6, and no line names the seeds any more.
            Assert.Contains("  6 / 60\n", screen);
            Assert.DoesNotContain("Wheat seed", screen);
        }

        [Fact]
        public void SpaceUsesTheItemOnTheActionBar()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            client.Do(Play.SelectItem(5));
            client.Do("key Return", "wait 0.3", "key Escape");

            // Using the home teleporter without a home set shows a refusal window.
            Assert.Contains("  Portal\n  Set a home first.\n", client.Do("key Space", "wait 0.3"));
        }
    }
}
