// Stand-in for Joystick (the Joystick Pack asset, third-party): the stick's direction,
// which the host sets, and its background image.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal;
    public float Vertical;
    public RectTransform background;
}
