/*
 * Converts the slider value to float, applies it to the AudioManager, then stores it as SfxVolume
 * and saves the configuration so it persists.
 */
using UnityEngine;
using Audio;
using Game;
using UI.WindowContent;

namespace Menu.ValueChangeHandler
{
    public static class SfxVolumeValueChangeHandler
    {
        public static void OnValueChange(object value)
        {
            float floatValue = System.Convert.ToSingle(value);

            UnityEngine.Object.FindObjectOfType<AudioManager>().SetSfxVolume(floatValue);
            Configuration.Controller.ConfigurationData.SfxVolume = floatValue;
            Configuration.Controller.Save();
        }
    }
}
