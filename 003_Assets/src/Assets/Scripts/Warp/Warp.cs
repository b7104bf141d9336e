/*
 * Plain data of a warp: its channel, position and size, and its destination (target channel, the
 * channel type as both an id and an enum, a reference id, and target X and Y).
 */
namespace Warp
{
    public class Warp
    {
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public float SizeX { get; set; }
        public float SizeY { get; set; }
        public int TargetChannelId { get; set; }
        public int TargetChannelTypeId { get; set; }
        public Channel.ChannelType TargetChannelType { get; set; }
        public int TargetChannelReferenceId { get; set; }
        public int TargetX { get; set; }
        public int TargetY { get; set; }
    }
}
