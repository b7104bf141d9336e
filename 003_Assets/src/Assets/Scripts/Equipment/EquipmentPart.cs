namespace Equipment
{
    // An item's equipment slot; 0 is no equipment.
    public enum EquipmentPart
    {
        /// <summary>
        /// Numbering starts at 1, so default(EquipmentPart) matches no named slot.
        /// </summary>
        Head = 1,
        Body,
        Legs,
        Feet
    }
}
