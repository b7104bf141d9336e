/*
 * Holds a character's id and username, and copies every username assignment into the optional UI
 * label so the label stays current.
 */
using UnityEngine;

namespace Character
{
    public class Controller : MonoBehaviour
    {
        public int Id;
        private string username = string.Empty;
        public UnityEngine.UI.Text UsernameText;

        public string Username
        {
            get => username;
            set
            {
                username = value;

                if (UsernameText != null)
                {
                    UsernameText.text = value;
                }
            }
        }
    }
}
