/*
 * Holds a lot's bounds, owner and prices, plus the farm fields and houses on it; both lists start
 * empty, not null.
 */
using System.Collections.Generic;

namespace BuildingArea
{
    public class Lot
    {
        public int Id;
        public int BuildingAreaId;
        public int CharacterId;
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public int Price;
        public bool IsForSale;
        public int HousePrice;

        public List<FarmAreaField> FarmAreaFields = new List<FarmAreaField>();
        public List<House> Houses = new List<House>();
    }
}
