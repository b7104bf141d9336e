namespace Tests
{
    // What a player types for the steps that many jobs begin with.
    internal static class Play
    {
        public static string[] Register(string name)
        {
            return new[]
            {
                "click RegisterButton", $"type AccountUsernameInputField {name}", "type AccountPasswordInputField secret",
                $"type EmailInputField {name}@example.org", "click TermsToggle", "click SubmitButton",
            };
        }

        public static string[] LogIn(string name)
        {
            return new[] { $"type UsernameInputField {name}", "type PasswordInputField secret", "click LoginButton", "wait 0.5" };
        }
    }
}
