/*
 * Plain data for one placed NPC: id, name, integer X/Y position, channel and facing, plus the skin
 * data it inherits from SkinData.
 */
using Character;

namespace NPC
{
    public class NPCData : SkinData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int ChannelId { get; set; }

        public ViewDirection ViewDirection { get; set; }
    }
}
