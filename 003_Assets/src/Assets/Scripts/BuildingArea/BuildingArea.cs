/*
 * Holds a building area's id and one open flag for each of its four sides.
 */
namespace BuildingArea
{
    public class BuildingArea
    {
        public int Id { get; set; }

        public bool NorthOpen { get; set; }
        public bool EastOpen { get; set; }
        public bool SouthOpen { get; set; }
        public bool WestOpen { get; set; }
    }
}
