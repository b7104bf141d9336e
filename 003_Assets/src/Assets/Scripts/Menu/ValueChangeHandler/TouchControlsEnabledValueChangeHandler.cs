/*
 * Converts the checkbox value to bool, sets GameManager's touch flag and rebuilds the touch
 * control canvas, then stores the same flag in the configuration and saves it.
 */
using UnityEngine;
using Game;
using UI.WindowContent;

namespace Menu.ValueChangeHandler
{
    public static class TouchControlsEnabledValueChangeHandler
    {
        public static void OnValueChange(object value)
        {
            bool boolValue = System.Convert.ToBoolean(value);

            GameManager.IsTouchControlEnabled = boolValue;
            GameManager.CanvasManager.SetupTouchControlCanvas();

            Configuration.Controller.ConfigurationData.IsTouchControlEnabled = boolValue;
            Configuration.Controller.Save();
        }
    }
}
