// Stand-in for Joystick (the Joystick Pack asset, third-party): the stick's direction,
// which the host sets, and its background image, shown only while the stick is pushed.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal;
    public float Vertical;
    public RectTransform background;

    // The host pushes the stick in a direction; at rest (0, 0) it is centred and hidden.
    public void Push(float horizontal, float vertical)
    {
        Horizontal = horizontal;
        Vertical = vertical;
        background.gameObject.SetActive(horizontal != 0f || vertical != 0f);
    }
}
