/*
 * Plain data holder pairing an action id with a slot number and an item id.
 */
namespace Character
{
    public class CharacterAction
    {
        public int Id { get; set; }
        public int Slot { get; set; }
        public int ItemId { get; set; }
    }
}
