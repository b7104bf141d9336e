using System.Linq;

namespace Tests
{
    // What a player types for the steps that many jobs begin with.
    internal static class Play
    {
        /// <summary>
        /// Registers with the password "secret" and an address made from the name, and ticks the
        /// terms before submitting.
        /// </summary>
        public static string[] Register(string name)
        {
            return new[]
            {
                "click RegisterButton", $"type AccountUsernameInputField {name}", "type AccountPasswordInputField secret",
                $"type EmailInputField {name}@example.org", "click TermsToggle", "click SubmitButton", "wait 0.5",
            };
        }

        public static string[] LogIn(string name)
        {
            // Uses the same password that Register sets.
            return new[] { $"type UsernameInputField {name}", "type PasswordInputField secret", "click LoginButton", "wait 0.5" };
        }

        // A new account on the server stand-in, up to its (empty) list of characters.
        public static string[] CharacterSelect(string name)
        {
            return Register(name).Concat(LogIn(name)).Append("click ConnectButton").Append("wait 0.5").ToArray();
        }

        public static string[] CreateCharacter(string name)
        {
            return new[] { "click CreateCharacterButton", $"type CharacterNameInputField {name}", "click ConfirmButton", "wait 0.5" };
        }

        // Opens the inventory and moves the selection down to the item at the index.
        public static string[] SelectItem(int index)
        {
            // Index 0 is selected when the inventory opens, so index n takes n steps down.
            return new[] { "key I" }.Concat(Enumerable.Repeat("key DownArrow", index)).ToArray();
        }

        // From the new character's place in the town, through the warp and down to the sign of
        // lot 1 (for sale), facing it.
        public static readonly string[] GoToLotSign = { "hold W 0.5", "wait 1", "hold A 1.28", "hold S 4.4" };

        // From the sign of lot 1 into the lot, beside the house's place.
        public static readonly string[] GoIntoLot = { "hold D 2.24", "hold W 0.74" };

        // From the sign of lot 1, bought, with a house built, up to the door and inside.
        public static readonly string[] BuildHouseAndEnter =
        {
            "key E", "key Return", "wait 0.5", "key E", "key Return", "wait 0.5", "hold D 0.64", "hold W 1", "wait 1",
        };

        // A new account with one character, in the town.
        public static string[] EnterWorld(string name)
        {
            // Creating leaves one character. Play enters the town with it, and the wait lets the
            // world load.
            return CharacterSelect(name).Concat(CreateCharacter(name)).Append("click PlayButton").Append("wait 1").ToArray();
        }
    }
}
