/*
 * Bounds for camera zoom size: minimum 0.5, default 1.5, maximum 3.
 */
using UnityEngine;

namespace Game
{
    public class ConfigurationConstant
    {
        public const float CAMERA_ZOOM_MINIMUM_SIZE = 0.5f;
        public const float CAMERA_ZOOM_DEFAULT_SIZE = 1.5f;
        public const float CAMERA_ZOOM_MAXIMUM_SIZE = 3f;
    }
}
