/*
 * Each test drives a client through the login screen, registration, the server list and the saved
 * settings, and checks the screen text that Do returns after its last command. A GameClient sends
 * "quit" when its using scope ends. A second GameClient built on the same Folder reads what the
 * first one saved there, and that is how the tests check that something survives a restart.
 * NewTermsTests reuses the same base class with newTerms: true, and its test expects a terms step
 * between login and the server list.
 */
using System.IO;
using Xunit;

namespace Tests
{
    // Jobs of the login screen and the server list, against the server stand-in.
    public class AccountTests : ServerTest
    {
        [Fact]
        public void ARegisteredAccountLogsInWithEnterAndAWrongPasswordIsRefused()
        {
            using var client = new GameClient(Folder);
            Assert.Contains("Your account was created. You can log in now.", client.Do(Play.Register("anna")));

            // The wrong password is refused on the same login screen. Do returns only the screen
            // after its final command, so the wait decides which state the assertion sees.
            Assert.Contains("Wrong user name or password.", client.Do("type UsernameInputField anna", "type PasswordInputField wrong", "click LoginButton", "wait 0.5"));

            // The password field is retyped with the right value, and Tab then Return log in from
            // the keyboard instead of clicking LoginButton.
            string screen = client.Do("type PasswordInputField secret", "key Tab", "key Return", "wait 0.5");
            Assert.Contains("[ServerSelectCanvas]", screen);
            // Both checks are needed: the server list must appear and the login canvas must be
            // gone, not just covered.
            Assert.DoesNotContain("[LoginCanvas]", screen);
        }

        [Fact]
        public void RegisteringATakenNameIsRefused()
        {
            using var client = new GameClient(Folder);
            // The first registration's screen is ignored; only the repeat with the same name is
            // checked.
            client.Do(Play.Register("anna"));

            Assert.Contains("This user name is taken.", client.Do(Play.Register("anna")));
        }

        [Fact]
        public void GooglePlayIsNotAvailable()
        {
            using var client = new GameClient(Folder);

            // GooglePlayButton swaps the login panel for one with SignInButton, and
            // GooglePlayBackButton brings LoginButton back.
            Assert.Contains("[Sign in] SignInButton", client.Do("click GooglePlayButton"));
            Assert.Contains("Google Play is not available.", client.Do("click SignInButton"));
            Assert.Contains("[Log in] LoginButton", client.Do("click GooglePlayBackButton"));
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            using var client = new GameClient(Folder);

            client.Do("click QuitButton");

            // HasQuit reads the client's Quit property, so no screen is involved.
            Assert.True(client.HasQuit);
        }

        [Fact]
        public void ChoosingGermanBringsTheLoginScreenBackInGermanAndKeepsTheChoice()
        {
            // The block ends the first client before the restart, so the language it chose has
            // been stored in Folder by then.
            using (var client = new GameClient(Folder))
            {
                string screen = client.Do("type UsernameInputField anna", "type LanguageDropdown German");
                Assert.Contains("[Anmelden] LoginButton", screen);
                // The typed user name must survive the screen being rebuilt in the new language.
                Assert.Contains("UsernameInputField: \"anna\"", screen);
            }

            using var restarted = new GameClient(Folder);
            // Screen reads the current state without running a command; the dropdown now lists its
            // options in German with German selected.
            Assert.Contains("LanguageDropdown: Deutsch of Englisch, Deutsch", restarted.Screen);
        }

        [Fact]
        public void TheTogglesAreSavedAndAKeptSessionLogsInAtTheNextStart()
        {
            using (var client = new GameClient(Folder))
            {
                client.Do(Play.Register("anna"));
                // The toggle is clicked before login, so its saved state can be checked after the
                // restart.
                client.Do("click ControlsToggle");
                client.Do(Play.LogIn("anna"));
                client.Do("click ConnectButton", "wait 0.5");
            }

            using var restarted = new GameClient(Folder);
            // Only a wait is issued, so reaching character select proves the kept session logged
            // in on its own.
            string screen = restarted.Do("wait 0.5");
            Assert.Contains("[CharacterSelectCanvas(Clone)]", screen);
            Assert.DoesNotContain("[LoginCanvas]", screen);

            // Disconnecting goes back to the login screen, where both toggles must still show as
            // set.
            Assert.Contains("[x] Touch controls (ControlsToggle)", restarted.Do("click CharacterDisconnectButton", "wait 0.5"));
            Assert.Contains("[x] Keep me logged in (KeepUserLoggedInToggle)", restarted.Screen);
        }

        [Fact]
        public void TheServerListIsBrowsedConnectedAndLeft()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.Register("anna"));

            Assert.Contains("Stand-in", client.Do(Play.LogIn("anna")));
            // NextServerButton shows the second entry and PreviousServerButton shows the first
            // again.
            Assert.Contains("Local Server", client.Do("click NextServerButton"));
            Assert.Contains("Stand-in", client.Do("click PreviousServerButton"));
            // Escape leaves the server list for the login screen.
            Assert.Contains("[LoginCanvas]", client.Do("key Escape", "wait 0.5"));

            client.Do(Play.LogIn("anna"));
            Assert.Contains("[Create character] CreateCharacterButton", client.Do("click ConnectButton", "wait 0.5"));
        }

        [Fact]
        public void AClientOfTheSameUserElsewhereIsLoggedOut()
        {
            using var first = new GameClient(Folder);
            first.Do(Play.Register("dora"));
            first.Do(Play.LogIn("dora"));
            first.Do("click ConnectButton", "wait 0.5");

            // The second client gets a new empty folder, so it shares no saved session or settings
            // with the first and must log in itself.
            using var second = new GameClient(Directory.CreateTempSubdirectory().FullName);
            second.Do(Play.LogIn("dora"));
            second.Do("click ConnectButton", "wait 0.5");

            // The first client only sees the disconnect once a wait lets the server's message
            // arrive.
            Assert.Contains("The server ended the connection.", first.Do("wait 0.5"));
        }
    }

    public class NewTermsTests : ServerTest
    {
        /// <summary>
        /// The base class is given newTerms: true, which this class's test expects to bring up a
        /// terms screen after login.
        /// </summary>
        public NewTermsTests() : base(newTerms: true)
        {
        }

        [Fact]
        public void TheTermsAreAcceptedBeforeTheServerList()
        {
            using var client = new GameClient(Folder);
            client.Do(Play.Register("anna"));

            // Logging in now shows AcceptTermsButton instead of the server list.
            Assert.Contains("[Accept] AcceptTermsButton", client.Do(Play.LogIn("anna")));
            Assert.Contains("[ServerSelectCanvas]", client.Do("click AcceptTermsButton", "wait 0.5"));
        }
    }
}
