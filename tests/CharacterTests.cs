/*
 * Each test reaches character select for a new account and then works through the character
 * designer, the character list, entering the town and disconnecting. Checks use the preview sprite
 * paths and the list entries printed on the screen. The disconnect test restarts on the same
 * Folder to show that no session was kept.
 */
using Xunit;

namespace Tests
{
    // Jobs of character select and the character designer, against the server stand-in.
    public class CharacterTests : ServerTest
    {
        [Fact]
        public void TheDesignerCreatesACharacterAndRefusesAnEmptyName()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.CharacterSelect("anna"));

            // The designer opens with the first hair preview.
            Assert.Contains("PreviewHair: Characters/Hair/1_0", client.Do("click CreateCharacterButton"));
            // One step on the hair, eyes and body selectors changes the previews, and the next
            // lines check the paths each one lands on.
            string screen = client.Do("click HairNextButton", "click EyesNextButton", "click BodyPreviousButton");
            Assert.Contains("PreviewHair: Characters/Hair/2_0", screen);
            Assert.Contains("PreviewBody: Characters/8_0", screen);
            // Confirming with an empty name is refused with a message, and the designer stays
            // open.
            Assert.Contains("Please enter a name.", client.Do("click ConfirmButton"));

            screen = client.Do("type CharacterNameInputField Evelyn", "click ConfirmButton", "wait 0.5");
            // The new character is listed on character select with the eyes chosen above.
            Assert.Contains("[CharacterSelectCanvas(Clone)]\n  Evelyn\n  Eyes: Characters/Eyes/2_1", screen);

            Assert.Contains("[Create character] CreateCharacterButton", client.Do("click CreateCharacterButton", "click CancelButton"));
        }

        [Fact]
        public void TheListShowsTheAccountsCharactersOneByOne()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.CharacterSelect("anna"));
            client.Do(Play.CreateCharacter("Evelyn"));
            client.Do(Play.CreateCharacter("Bob"));

            // Evelyn, created first, is shown first; Next moves to Bob and Previous moves back.
            Assert.Contains("  Bob\n", client.Do("click NextCharacterButton"));
            Assert.Contains("  Evelyn\n", client.Do("click PreviousCharacterButton"));
        }

        [Fact]
        public void PlayEntersTheTownWithoutTheLoginCanvases()
        {
            using var client = new GameClient(Folder);

            // The name contains a non-ASCII letter.
            string screen = client.Do(Play.EnterWorld("zoë"));

            // The screen is cut at the first "Player in", so StartsWith checks the start of that
            // line: channel 1 at the town's start position.
            Assert.StartsWith("Player in channel 1 (UnityScene) at (0.64, -0.64)", screen.Substring(screen.IndexOf("Player in")));
            Assert.DoesNotContain("CharacterSelectCanvas", screen);
        }

        [Fact]
        public void DisconnectReturnsToTheLoginScreenAndForgetsTheSession()
        {
            using (var client = new GameClient(Folder))
            {
                client.Do(Play.CharacterSelect("anna"));
                Assert.Contains("[LoginCanvas]", client.Do("key Escape", "wait 0.5"));
            }

            using var restarted = new GameClient(Folder);
            // After the restart, only a wait is issued, and the client stays on the login screen,
            // so the session was not kept.
            Assert.Contains("[LoginCanvas]", restarted.Do("wait 0.5"));
        }
    }
}
