/*
 * Checks the town by its screen text after Play.EnterWorld and, where position matters, against
 * the server's own record of the character. Character reads that record under Server.Sync. The
 * two-player tests give bob his own temporary folder, so the players' saved settings stay apart.
 * The camera test starts a second client on the same folder to see which size was kept.
 */
using Xunit;

namespace Tests
{
    // Jobs in the town: what it shows, walking, other players, the camera and chat.
    public class WorldTests : ServerTest
    {
        /// <summary>
        /// Find gives null for an unknown name, so reading X or Y from the result would then throw.
        /// </summary>
        private GameServer.Character Character(string name)
        {
            // Server.Sync is the lock that guards the server's World, which changes while the
            // server keeps running.
            lock (Server.Sync)
            {
                return Server.World.Characters.Find(c => c.Name == name);
            }
        }

        [Fact]
        public void TheTownShowsItsNpcMerchantWarpAndLootAroundThePlayer()
        {
            using var client = new GameClient(Folder);

            string screen = client.Do(Play.EnterWorld("anna"));

            Assert.DoesNotContain("[LoadingCanvas]", screen);
            Assert.Contains("Player in channel 1 (UnityScene) at (0.64, -0.64)", screen);
            Assert.Contains("  NPC Villager at (0.64, -1.28)", screen);
            Assert.Contains("  Merchant Trader at (1.28, -0.64)", screen);
            Assert.Contains("  Warp to channel 2 at (0.64, -0.00)", screen);
            Assert.Contains("  Loot at (0.00, -0.64)", screen);
        }

        [Fact]
        public void WalkingMovesThePlayerAndTheServerLearnsWhere()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            string screen = client.Do("hold D 0.5");

            Assert.Contains("facing Right", screen);
            // Holding D for 0.5 s from x 0.64 lands between 1 and 1.3. The screen must show that
            // same server x rounded to two places.
            Assert.InRange(Character("anna").X, 1f, 1.3f);
            Assert.Contains($"at ({Character("anna").X:0.00}, -0.64)", screen);
        }

        [Fact]
        public void AnotherPlayerAppearsMovesChangesClothesAndLeaves()
        {
            using var anna = new GameClient(Folder);
            anna.Do(Play.EnterWorld("anna"));
            // No using here: bob is disposed by hand below to test his leaving.
            var bob = new GameClient(System.IO.Directory.CreateTempSubdirectory().FullName);
            bob.Do(Play.EnterWorld("bob"));

            Assert.Contains("  Player bob at (0.64, -0.64)", anna.Do("wait 0.3"));

            bob.Do("hold S 0.3");
            string screen = anna.Do("wait 0.3");
            // The expected line uses bob's Y as the server has it. NotEqual makes sure he really
            // moved away from -0.64.
            string moved = $"  Player bob at (0.64, {Character("bob").Y:0.00})";
            Assert.NotEqual("  Player bob at (0.64, -0.64)", moved);
            Assert.Contains(moved, screen);

            // Six steps down and Return put on the item that anna then sees as head 1.
            bob.Do("key I", "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow", "key Return");
            Assert.Contains(moved + " wearing head 1", anna.Do("wait 0.3"));

            bob.Dispose();
            Assert.DoesNotContain("Player bob", anna.Do("wait 0.3"));
        }

        [Fact]
        public void TheMouseWheelZoomsWithinItsRangeAndTheSizeIsKept()
        {
            using (var client = new GameClient(Folder))
            {
                client.Do(Play.EnterWorld("anna"));
                Assert.Contains("camera size 1.00", client.Do("scroll 2"));
                // However far it is scrolled, the size stops at 1.00 one way and 3.00 the other.
                Assert.Contains("camera size 3.00", client.Do("scroll -10"));
            }

            // A new client on the same folder starts with the size saved before, 3.00.
            using var restarted = new GameClient(Folder);
            Assert.Contains("camera size 3.00", restarted.Do("wait 1"));
        }

        [Fact]
        public void UnderTouchControlsTheStickWalksAndTwoFingersZoom()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));
            // Turns touch controls on from the settings menu opened with Escape.
            client.Do("key Escape", "key Tab", "key Return", "click Touch controls", "key Escape");

            // Under touch controls the D key no longer walks, so the position stays at 0.64 facing
            // Down.
            Assert.Contains("Player in channel 1 (UnityScene) at (0.64, -0.64) facing Down", client.Do("hold D 0.5"));
            // Half a second on the stick to the right moves the player 0.5, from 0.64 to 1.14.
            Assert.Contains("Player in channel 1 (UnityScene) at (1.14, -0.64) facing Right", client.Do("stick 1 0 0.5"));
            Assert.Contains("camera size 1.00", client.Do("pinch 100"));
        }

        [Fact]
        public void ChatMessagesReachBothPlayersAndOlderOnesArePaged()
        {
            using var anna = new GameClient(Folder);
            anna.Do(Play.EnterWorld("anna"));
            using var bob = new GameClient(System.IO.Directory.CreateTempSubdirectory().FullName);
            bob.Do(Play.EnterWorld("bob"));

            anna.Do("key Return");
            // Six messages fill more than one chat page, so the list shows page 1 of 2 with the
            // newest on top.
            foreach (string message in new[] { "first", "second", "third", "fourth", "fifth", "sixth" })
            {
                anna.Do($"type ChatInputField {message}", "key Return");
            }
            string screen = anna.Do("wait 0.3");
            Assert.Contains("  anna\n  sixth\n", screen);
            Assert.Contains("  1 / 2\n", screen);
            // Paging down reaches the oldest message.
            Assert.Contains("  anna\n  first\n", anna.Do("click ChatPageDownButton"));

            // Opening chat shows bob anna's newest message as well.
            Assert.Contains("  anna\n  sixth\n", bob.Do("key Return"));
        }
    }
}
