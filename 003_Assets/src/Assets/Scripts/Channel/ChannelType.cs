/*
 * The kinds of channel, numbered from 1: Unity scene, building area, house.
 */
namespace Channel
{
    public enum ChannelType
    {
        UnityScene = 1,
        BuildingArea = 2,
        House = 3
    }
}
