/*
 * Each test enters the town and then works through the main menu, the options window and the debug
 * overlay, mostly with keys. Options are set by typing a value on a control's label or clicking
 * it. A restart on the same Folder shows that the options are kept.
 */
using Xunit;

namespace Tests
{
    // Jobs of the main menu, the options and the debug overlay, in the town.
    public class MenuTests : ServerTest
    {
        private static readonly string[] OpenMenu = { "key Escape" };

        [Fact]
        public void EscapeClosesAWindowFirstThenOpensTheMenuWhoseSelectionTheKeysMove()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            // With the inventory open, Escape only closes it, and the menu does not open.
            Assert.DoesNotContain("[MainMenuCanvas]", client.Do("key I", "key Escape"));
            Assert.Contains("[MainMenuCanvas]\n  >[Return to game] ReturnToGameButton\n", client.Do(OpenMenu));
            // The menu opens on Return to game; Tab moves the selection to Options.
            Assert.Contains("  >[Options] OptionsButton\n", client.Do("key Tab"));
            Assert.Contains("  >[Store] StoreButton\n", client.Do("key DownArrow"));
            Assert.Contains("  >[Options] OptionsButton\n", client.Do("key UpArrow"));
            // UpArrow goes back to Return to game, and Return takes it, which closes the menu.
            Assert.DoesNotContain("[MainMenuCanvas]", client.Do("key UpArrow", "key Return"));
        }

        [Fact]
        public void TheOptionsChangeSoundCameraAndTouchControlsAndAreKept()
        {
            using (var client = new GameClient(Folder))
            {
                client.Do(Play.EnterWorld("anna"));
                // Escape, Tab and Return open the options window.
                Assert.Contains("  Options\n", client.Do("key Escape", "key Tab", "key Return"));

                // Typing on a slider's label sets its value, and the world line reports it.
                Assert.Contains("sound effects volume 0.50", client.Do("type Sound effects volume 0.5"));
                Assert.Contains("camera size 2.50", client.Do("type Camera distance 2.5"));
                // Turning touch controls on adds the joystick to the screen.
                Assert.Contains("[TouchControlController]\n  Joystick\n", client.Do("click Touch controls"));
            }

            using var restarted = new GameClient(Folder);
            // After the restart, only a wait is issued, and the saved camera size, volume and
            // touch controls are back.
            string screen = restarted.Do("wait 1");
            Assert.Contains("camera size 2.50, sound effects volume 0.50", screen);
            Assert.Contains("[TouchControlController]\n  Joystick\n", screen);
        }

        [Fact]
        public void TheStoreIsNotAvailable()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            Assert.Contains("  Store\n  The store is not available.\n", client.Do("key Escape", "click StoreButton"));
        }

        [Fact]
        public void DisconnectReturnsToTheLoginScreenAndForgetsTheSession()
        {
            using (var client = new GameClient(Folder))
            {
                client.Do(Play.EnterWorld("anna"));
                Assert.Contains("[LoginCanvas]", client.Do("key Escape", "click MenuDisconnectButton", "wait 0.5"));
            }

            using var restarted = new GameClient(Folder);
            // The restarted client stays on the login screen, so the session was forgotten.
            Assert.Contains("[LoginCanvas]", restarted.Do("wait 0.5"));
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.EnterWorld("anna"));

            client.Do("key Escape", "click QuitGameButton");

            Assert.True(client.HasQuit);
        }

        [Fact]
        public void TheDebugOverlayShowsThePositionAndTheNetwork()
        {
            using var client = new GameClient(Folder);

            string screen = client.Do(Play.EnterWorld("anna"));

            // The overlay's position matches the start position the world line shows for a new
            // character.
            Assert.Contains("[DebugCanvas]\n  Position Debug: \n  Position: (0.64/-0.64)\n  Field: (2/2)\n  Channel: 1\n", screen);
            // The game server address is the loopback address.
            Assert.Contains("  Game Server: 127.0.0.1\n", screen);
        }
    }
}
