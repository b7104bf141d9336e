/*
 * Skin numbers for each body part. CharacterBody uses them as sprite sheet names, and 0 hides an
 * equipment part.
 */
namespace Character
{
    public class SkinData
    {
        public int SkinEyes { get; set; }
        public int SkinHead { get; set; }
        public int SkinHair { get; set; }
        public int SkinBody { get; set; }
        public int SkinTorso { get; set; }
        public int SkinLegs { get; set; }
        public int SkinFeet { get; set; }
    }
}
