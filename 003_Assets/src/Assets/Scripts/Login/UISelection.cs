/*
 * Which login input field is selected: username or password.
 */
namespace Login
{
    public enum UISelection
    {
        UsernameInputField,
        PasswordInputField
    }
}
