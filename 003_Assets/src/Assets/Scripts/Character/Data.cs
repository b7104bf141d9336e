/*
 * Character record: skin numbers inherited from SkinData, plus identity, world position, channel,
 * selected action slot and axis input.
 */
namespace Character
{
    public class Data : SkinData
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }

        public float X { get; set; }
        public float Y { get; set; }

        public int ChannelId { get; set; }

        public int CharacterActionSelectedSlot { get; set; }

        public int HorizontalAxisInput;
        public int VerticalAxisInput;
    }
}
