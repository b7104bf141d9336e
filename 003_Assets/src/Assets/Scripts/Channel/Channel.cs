/*
 * Describes a channel. ReferenceId is what BuildingAreaController sends as the building area id.
 */
namespace Channel
{
    public class Channel
    {
        public int Id { get; set; }
        public int ChannelTypeId { get; set; }
        public ChannelType ChannelType { get; set; }
        public int ReferenceId { get; set; }
    }
}
