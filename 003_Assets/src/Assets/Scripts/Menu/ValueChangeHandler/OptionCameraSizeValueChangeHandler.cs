/*
 * Converts a camera-distance value to float and hands it to PinchZoom on the MainCamera-tagged
 * object.
 */
using UnityEngine;
using Controls;

namespace Menu.ValueChangeHandler
{
    public static class OptionCameraSizeValueChangeHandler
    {
        public static void OnValueChange(object value)
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PinchZoom>().SetCameraOrthographicSize(System.Convert.ToSingle(value));
        }
    }
}
