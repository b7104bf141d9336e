// Stand-in for Unity: namespaces the scripts import without using a type from them
// (UnityEngine.Audio, UnityEngine.U2D.Animation); a using directive needs one type there.
namespace UnityEngine.Audio
{
    internal static class AudioNamespace
    {
    }
}

namespace UnityEngine.U2D.Animation
{
    internal static class AnimationNamespace
    {
    }
}
