/*
 * Names five collision cases, from none through up, down or both offsets to full.
 */
namespace BuildingArea
{
    public enum CollisionType
    {
        NoCollision,
        CollisionWithOffsetUp,
        CollisionWithOffsetDown,
        CollisionWithOffsetUpAndDown,
        FullCollision
    }
}
