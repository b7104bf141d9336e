/*
 * Saves a configuration with a username into a temporary folder and then starts a GameClient on
 * that folder. It checks the first eleven lines of the login screen, which must show the saved
 * name, and checks that nothing was logged as an error. Dispose deletes the folder.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class StartTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheSplashGivesWayToTheLoginScreenWithTheSavedUserName()
        {
            // Load and Save work under persistentDataPath, so pointing it at the temporary folder
            // keeps other tests' settings out.
            UnityEngine.Application.persistentDataPath = folder;
            Configuration.Controller.Load();
            Configuration.Controller.ConfigurationData = new Configuration.Data { Username = "anna" };
            Configuration.Controller.Save();
            System.Threading.Thread.Sleep(500);

            using var client = new GameClient(folder);

            // Only the first eleven screen lines are compared. A screen with fewer lines makes the
            // range throw.
            Assert.Equal(new[]
            {
                "[LoginCanvas]",
                "  Log in",
                "  UsernameInputField: \"anna\"",
                "  PasswordInputField: \"\" (Password)",
                "   [Log in] LoginButton",
                "   [Register] RegisterButton",
                "   [Google Play] GooglePlayButton",
                "   [Quit] QuitButton",
                "  [x] Keep me logged in (KeepUserLoggedInToggle)",
                "  [ ] Touch controls (ControlsToggle)",
                "  LanguageDropdown: English of English, German",
            }, client.Screen.Split(Environment.NewLine)[..11]);
            Assert.Empty(client.Errors);
        }
    }
}
