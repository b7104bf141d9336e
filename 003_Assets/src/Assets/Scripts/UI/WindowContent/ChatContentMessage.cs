/*
 * Holds the three text fields of one chat row, which ChatContent sizes and fills.
 */
using UnityEngine;
using UnityEngine.UI;
namespace UI.WindowContent {
  public class ChatContentMessage : MonoBehaviour {
    public Text Name;
    public Text Text;
    public Text DateTime;
  }
}
