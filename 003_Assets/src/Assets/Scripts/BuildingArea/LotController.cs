/*
 * Builds and tracks the fenced lot areas of a building area. SetLots stores the lot list, and
 * BuildLots turns each lot into a LotPrefab instance sized to the lot, framed by fence pieces and
 * a sign parented to it. Grid coordinates become world units at 0.32 per tile, with rows running
 * toward negative y. UpdateLot copies changed fields onto the stored lot and hands the new data to
 * its sign. Fence sprites are loaded in Start, so CreateFence needs Start to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;
using Audio;
using BuildingArea;

namespace BuildingArea
{
    public class LotController : MonoBehaviour
    {
        public GameObject LotPrefab;
        public GameObject FencePrefab;
        public GameObject SignPrefab;
        /// <summary>
        /// Fence sprites keyed by name, looked up as the piece name plus "_top" or "_bottom".
        /// </summary>
        Dictionary<string, Sprite> fenceSprites;
        /// <summary>
        /// One root object per built lot; its fences and sign are its children.
        /// </summary>
        List<GameObject> lotAreas = new List<GameObject>();
        /// <summary>
        /// Signs built for the current lots. UpdateSign reads this list and DestroyLotArea prunes
        /// it.
        /// </summary>
        List<GameObject> signs = new List<GameObject>();
        List<Lot> lots;
        Lot currentLot;

        // Start is called before the first frame update
        void Start()
        {
            LoadFenceSprites();
        }

        public BuildingAreaController GetBuildingAreaController()
        {
            return GetComponent<BuildingAreaController>();
        }

        public void SetCurrentLot(Lot lot)
        {
            currentLot = lot;
        }

        public Lot GetCurrentLot()
        {
            return currentLot;
        }

        public void SetLots(List<Lot> lots)
        {
            this.lots = lots;
            // Starts a new sign list for the new lots; lotAreas is left as it was.
            this.signs = new List<GameObject>();
        }

        public List<Lot> GetLots()
        {
            if (lots == null)
            {
                // A fresh empty list is returned on each call and not stored, so adding to it adds
                // no lots.
                return new List<Lot>();
            }
            return lots;
        }

        public bool TryGetLotArea(int lotId, out GameObject lotArea)
        {
            lotArea = null;
            foreach (var lotAreaGameObject in lotAreas)
            {
                // Lot areas are matched through the LotData on each root object.
                if (lotAreaGameObject.GetComponent<LotData>().Lot.Id == lotId)
                {
                    lotArea = lotAreaGameObject;
                    return true;
                }
            }
            return false;
        }

        public void BuildLots()
        {
            foreach (var lot in GetLots())
            {
                BuildLotArea(lot);
            }
        }

        public void UpdateLot(Lot lotToUpdate)
        {
            foreach (var lot in GetLots())
            {
                if (lot.Id == lotToUpdate.Id)
                {
                    // The stored Lot object is updated in place, since BuildLotArea gave LotData
                    // this same object; Houses is not copied.
                    lot.CharacterId = lotToUpdate.CharacterId;
                    lot.IsForSale = lotToUpdate.IsForSale;
                    lot.Price = lotToUpdate.Price;
                    lot.HousePrice = lotToUpdate.HousePrice;
                    // The sign receives the incoming object itself, and its setter redraws an open
                    // sign window.
                    UpdateSign(lotToUpdate);
                    // Only the first lot with a matching id is updated, and an unknown id changes
                    // nothing.
                    return;
                }
            }
        }

        public void LoadFenceSprites()
        {
            fenceSprites = new Dictionary<string, Sprite>();
            var fenceSpriteSheets = Resources.LoadAll<Sprite>("Sprites/fence");
            foreach (var fenceSpriteSheet in fenceSpriteSheets)
            {
                // Dictionary.Add throws on a duplicate key, so every sprite under Sprites/fence
                // needs a distinct name.
                fenceSprites.Add(fenceSpriteSheet.name, fenceSpriteSheet);
            }
        }

        public void CreateFence(float x, float y, string sprite, Vector2 collisionSize)
        {
            CreateFence(x, y, sprite, collisionSize, null);
        }

        public void CreateFence(float x, float y, string sprite, Vector2 collisionSize, GameObject lotAreaGameObject)
        {
            var fence = Instantiate(FencePrefab);
            fence.transform.position = new Vector3(x, y, 0.0f);

            // A missing "_top" or "_bottom" sprite leaves that part with the prefab's own sprite.
            if (fenceSprites.TryGetValue($"{sprite}_top", out var fenceSpriteTop))
            {
                var fenceTopObject = fence.transform.Find("Top").gameObject;
                fence.transform.Find("Top").GetComponent<SpriteRenderer>().sprite = fenceSpriteTop;
                // The top part draws 6 orders above the character and the bottom part one below.
                // The character therefore appears in front of a fence's base but behind its top.
                fenceTopObject.GetComponent<Renderer>().sortingOrder = Game.GameManager.CurrentCharacterOrder + 6;
            }
            if (fenceSprites.TryGetValue($"{sprite}_bottom", out var fenceSpriteBottom))
            {
                var fenceBottomObject = fence.transform.Find("Bottom").gameObject;
                fenceBottomObject.GetComponent<SpriteRenderer>().sprite = fenceSpriteBottom;
                fenceBottomObject.GetComponent<Renderer>().sortingOrder = Game.GameManager.CurrentCharacterOrder - 1;
            }
            // The collider sits on the first child, which the prefab must provide.
            fence.transform.GetChild(0).gameObject.GetComponent<BoxCollider2D>().size = collisionSize;

            // Without a lot area the fence stays at the scene root and is not removed with any
            // lot.
            if (lotAreaGameObject != null)
            {
                fence.transform.SetParent(lotAreaGameObject.transform);
            }
        }

        public void DestroyLotArea(int lotId)
        {
            GameObject lotAreaToDestroy = null;
            foreach (var lotAreaGameObject in lotAreas)
            {
                if (lotAreaGameObject.GetComponent<LotData>().Lot.Id == lotId)
                {
                    lotAreaToDestroy = lotAreaGameObject;
                    // Destroying the root also destroys its child fences and sign.
                    Destroy(lotAreaToDestroy);
                    break;
                }
            }
            if (lotAreaToDestroy != null)
            {
                lotAreas.Remove(lotAreaToDestroy);
                // Signs are matched by lot id as well, so the list drops the destroyed sign.
                signs.RemoveAll(sign => sign.GetComponent<SignInteractable>().Lot.Id == lotId);
            }
        }

        public void BuildLotArea(Lot lot)
        {
            // Tearing down the old area first means a rebuilt lot replaces its area instead of
            // stacking a second copy.
            DestroyLotArea(lot.Id);

            // Example: a lot with X=10, Y=5, Width=8 and Height=6 gives xMin 3.2, yMin -1.6, xMax
            // 5.76 and yMax -3.52. Height becomes 12 because vertical fence pieces are spaced
            // 0.16, half a tile.
            float xMin = lot.X * 0.32f;
            float yMin = lot.Y * 0.32f * -1;
            float width = lot.Width;
            float height = (lot.Height) * 2;
            float xMax = xMin + width * 0.32f;
            float yMax = yMin - lot.Height * 0.32f;

            // Tile column of the gate in the bottom edge. With 4, the bottom fence skips columns 3
            // to 6, posts go at 3 and 6, and columns 4 and 5 stay open.
            int gatePosX = 4;

            float absoluteWidth = xMax - xMin;
            float absoluteHeight = Mathf.Abs(yMax - yMin);
            // The root sits at the lot's centre, and LotCollision is then given the lot's full
            // width and height.
            var center = new Vector2((xMin + xMax) / 2f, (yMin + yMax) / 2f);
            
            var lotArea = Instantiate(LotPrefab);
            lotArea.transform.position = center;

            var lotCollision = lotArea.GetComponent<LotCollision>();
            lotCollision.SetSize(absoluteWidth, absoluteHeight);
            lotCollision.LotController = this;

            lotArea.GetComponent<LotData>().Lot = lot;

            // Only columns 1 to width-1 are filled here; the corners at 0 and width get their own
            // pieces below. The top edge is closed, while the bottom edge leaves the gate gap.
            for (int x = 1; x < width; x++)
            {
                var posX = xMin + x * 0.32f;
                CreateFence(posX, yMin, "horizontal", Fence.CollisionSizeHorizontal, lotArea);

                if ((x < gatePosX - 1) || (x > gatePosX + 2))
                {
                    CreateFence(posX, yMax, "horizontal", Fence.CollisionSizeHorizontal, lotArea);
                }
            }

            // Rows 1 to height-1, in half-tile steps, on both the left and right edges.
            for (int y = 1; y < height; y++)
            {
                var posY = yMin + y * 0.16f * -1;
                CreateFence(xMin, posY, "vertical", Fence.CollisionSizeVertical, lotArea); 
                CreateFence(xMax, posY, "vertical", Fence.CollisionSizeVertical, lotArea);
            }

            // Gate posts: the left post uses the "bottom_right" piece and the right post uses
            // "bottom_left", ending the fence on each side of the gap.
            CreateFence(xMin + (gatePosX - 1) * 0.32f, yMax, "bottom_right", Fence.CollisionSizeVertical, lotArea);
            CreateFence(xMin + (gatePosX + 2) * 0.32f, yMax, "bottom_left", Fence.CollisionSizeVertical, lotArea);

            CreateFence(xMin, yMin, "top_left", Fence.CollisionSizeDefault, lotArea);
            CreateFence(xMin + width * 0.32f, yMin, "top_right", Fence.CollisionSizeDefault, lotArea);

            // height*0.16 equals Height*0.32, so the bottom corners sit on yMax.
            CreateFence(xMin, yMin + height * 0.16f * -1, "bottom_left", Fence.CollisionSizeDefault, lotArea);
            CreateFence(xMin + width * 0.32f, yMin + height * 0.16f * -1, "bottom_right", Fence.CollisionSizeDefault, lotArea);

            // The sign stands one tile right of the left edge and one tile below the bottom fence,
            // for example at (3.52, -3.84) for the example lot.
            var signX = xMin + 0.32f;
            var signY = yMax + -0.32f;
            CreateSign(signX, signY, lotArea);

            lotAreas.Add(lotArea);
        }

        public void CreateSign(float x, float y, GameObject lotAreaGameObject)
        {
            var sign = Instantiate(SignPrefab);
            // The sign shares the Lot object stored in the area's LotData. Assigning it here runs
            // the setter before any sign window exists, so no window opens.
            sign.GetComponent<SignInteractable>().Lot = lotAreaGameObject.GetComponent<LotData>().Lot;
            sign.transform.position = new Vector3(x, y);
            // The sign is registered globally, where PlayerInteract finds it, and also with the
            // BuildingAreaController on this object.
            Game.InteractableObjectManager.AddInteractableObject(sign);
            signs.Add(sign);

            GetBuildingAreaController().AddInteractableObject(sign);

            // Add object to the lot GameObject
            sign.transform.SetParent(lotAreaGameObject.transform);
        }

        public void UpdateSign(Lot lotToUpdate)
        {
            foreach (var sign in signs)
            {
                var signInteractable = sign.GetComponent<SignInteractable>();
                if (signInteractable.Lot.Id == lotToUpdate.Id)
                {
                    // Only the first sign for the lot is updated.
                    signInteractable.Lot = lotToUpdate;
                    break;
                }
            }
        }
    }
}
