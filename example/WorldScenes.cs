// The start: the channel scenes (2 building area, 3 house, 4 town) with the controllers the
// code looks up, and the world's prefabs.
using BuildingArea;
using Channel;
using Portal;
using UnityEngine;
using Warp;
using WorldObject;

namespace Example
{
    /// <summary>
    /// Registers three channel scenes by number, plus the world prefab factories. Each scene
    /// builder is a lambda, so no scene object is created until Host runs that builder.
    /// </summary>
    internal static class WorldScenes
    {
        /// <summary>
        /// Scene number 4 is the only scene registered with no content beyond what Channel always
        /// builds.
        /// </summary>
        public const int TownScene = 4;

        public static void Register()
        {
            // The controller argument is evaluated before Channel's body runs, so a scene's own
            // objects are created first. LoginScene.Activate is still called on them last, after
            // the shared layer and controllers.
            Host.RegisterScene(2, () => Channel(BuildingAreaController()));
            // Scene 3 adds three objects: the house controller, a second sprite layer for items
            // and the inner wall.
            Host.RegisterScene(3, () => Channel(HouseController(), DynamicItemLayer(), InnerWall()));
            Host.RegisterScene(TownScene, () => Channel());
            // The Character factory comes from Characters. Every other world prefab is a local
            // method, except Sign, which is built inline.
            Prefabs.Register("Character", Characters.Character);
            Prefabs.Register("Field", Field);
            Prefabs.Register("Warp", Warp);
            Prefabs.Register("Portal", Portal);
            Prefabs.Register("Lot", Lot);
            Prefabs.Register("Fence", Fence);
            // A sign is just a root sprite node with SignInteractable added and no collider.
            Prefabs.Register("Sign", () => Node("Sign", "Sprites/sign").AddComponent<SignInteractable>().gameObject);
            Prefabs.Register("House", House);
            Prefabs.Register("Furniture", Furniture);
        }

        /// <summary>
        /// Unity's Resources.Load gives null for a name it cannot find, and casting null to
        /// GameObject succeeds. A wrong name therefore leaves the prefab field null rather than
        /// failing here. Every name loaded this way is one that Register files with Prefabs.
        /// </summary>
        private static GameObject Prefab(string name)
        {
            return (GameObject)Resources.Load(name);
        }

        /// <summary>
        /// Builds what every channel scene has: a player sprite layer, one node carrying both
        /// ChannelController and PortalController, a LootObjectController and a ChannelStatePoll.
        /// All four are activated in one call before the scene's own content.
        /// </summary>
        private static void Channel(params GameObject[] content)
        {
            var playerLayer = Ui.Node("Player Layer");
            // Sorting order 10 puts this characters layer below the items layer of scene 3, which
            // uses 20. In Unity, the higher order draws on top.
            Ui.Sprite(playerLayer, "Characters", "Sprites/layer").sortingOrder = 10;
            var channel = Ui.Node("ChannelController");
            // The prefab is assigned after AddComponent returns. In Unity, an active object runs
            // Awake inside AddComponent, so Awake on these controllers cannot yet see WarpPrefab
            // or PortalPrefab.
            channel.AddComponent<ChannelController>().WarpPrefab = Prefab("Warp");
            channel.AddComponent<PortalController>().PortalPrefab = Prefab("Portal");
            LoginScene.Activate(
                playerLayer,
                channel,
                Ui.Node("LootObjectController").AddComponent<LootObjectController>().gameObject,
                Ui.Node("ChannelStatePoll").AddComponent<NetworkManagement.ChannelStatePoll>().gameObject);
            // With no content, as for the town scene, params makes this an empty array.
            LoginScene.Activate(content);
        }

        private static GameObject BuildingAreaController()
        {
            // One node carries three controllers. BuildingAreaController gets the house prefab,
            // and LotController gets the lot, fence and sign prefabs, all loaded by name here.
            var controller = Ui.Node("BuildingAreaController");
            controller.AddComponent<BuildingAreaController>().HousePrefab = Prefab("House");
            var lots = controller.AddComponent<LotController>();
            lots.LotPrefab = Prefab("Lot");
            lots.FencePrefab = Prefab("Fence");
            lots.SignPrefab = Prefab("Sign");
            // FarmAreaFieldController gets no field set here.
            controller.AddComponent<FarmAreaFieldController>();
            return controller;
        }

        private static GameObject HouseController()
        {
            var controller = Ui.Node("HouseController");
            // The house scene's controller is given only the furniture prefab.
            controller.AddComponent<HouseController>().FurniturePrefab = Prefab("Furniture");
            return controller;
        }

        private static GameObject DynamicItemLayer()
        {
            var layer = Ui.Node("Dynamic Item Layer");
            Ui.Sprite(layer, "Items", "Sprites/layer").sortingOrder = 20;
            return layer;
        }

        private static GameObject InnerWall()
        {
            // The wall gets a MeshRenderer but no MeshFilter, plus an empty child named Middle
            // with no component of its own.
            var wall = Ui.Node("Wall (Inner)");
            wall.AddComponent<MeshRenderer>();
            Ui.Node("Middle", wall);
            return wall;
        }

        /// <summary>
        /// Ui.Sprite takes a parent, but this helper makes a root node with a SpriteRenderer.
        /// Resources.Load&lt;Sprite&gt; gives null for a missing path, which leaves the renderer
        /// with no sprite.
        /// </summary>
        private static GameObject Node(string name, string sprite)
        {
            var node = Ui.Node(name);
            node.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(sprite);
            return node;
        }

        private static GameObject Field()
        {
            var field = Ui.Node("Field");
            var data = field.AddComponent<FarmAreaFieldData>();
            // Top and bottom use the same sprite path. Only the bottom gets a collider, a
            // non-trigger capsule, so the top half has no collision.
            data.FieldTop = Ui.Sprite(field, "FieldTop", "Sprites/field").gameObject;
            data.FieldBottom = Ui.Sprite(field, "FieldBottom", "Sprites/field").gameObject;
            data.FieldBottom.AddComponent<CapsuleCollider2D>();
            return field;
        }

        private static GameObject Warp()
        {
            var warp = Ui.Node("Warp");
            // A warp has no renderer, only WarpData, SceneWarp and a trigger box left at its
            // default size.
            warp.AddComponent<WarpData>();
            warp.AddComponent<SceneWarp>();
            warp.AddComponent<BoxCollider2D>().isTrigger = true;
            return warp;
        }

        private static GameObject Portal()
        {
            var portal = Node("Portal", "Sprites/portal");
            // Stepping into the portal itself is caught by this 0.32 by 0.32 trigger box.
            var area = portal.AddComponent<BoxCollider2D>();
            area.size = new Vector2(0.32f, 0.32f);
            area.isTrigger = true;
            var enter = portal.AddComponent<PortalEnterTrigger>();
            // The owner standing on a tile around the portal can remove it without stepping in.
            var action = Ui.Node("Action", portal);
            var around = action.AddComponent<BoxCollider2D>();
            // Each side of this square is 5 × StepSize. If Action keeps a zero local offset, the
            // square reaches two steps beyond the portal's own step in every direction, which is
            // the ring of tiles the comment above means.
            around.size = new Vector2(5 * Game.GameManager.StepSize, 5 * Game.GameManager.StepSize);
            around.isTrigger = true;
            action.AddComponent<ParticleSystem>();
            // The action trigger is handed the enter trigger from the parent portal object,
            // linking the handlers of the two colliders.
            action.AddComponent<PortalActionTrigger>().PortalEnterTrigger = enter;
            return portal;
        }

        private static GameObject Lot()
        {
            var lot = Ui.Node("Lot");
            // A lot is a trigger box of default size with LotData and LotCollision, and has no
            // sprite.
            lot.AddComponent<BoxCollider2D>().isTrigger = true;
            lot.AddComponent<LotData>();
            lot.AddComponent<LotCollision>();
            return lot;
        }

        private static GameObject Fence()
        {
            var fence = Ui.Node("Fence");
            // The fence's collider sits on a Collision child and is not a trigger, so it is solid.
            // Top and bottom share one sprite path.
            Ui.Add<BoxCollider2D>(fence, "Collision");
            Ui.Sprite(fence, "Top", "Sprites/fence");
            Ui.Sprite(fence, "Bottom", "Sprites/fence");
            return fence;
        }

        private static GameObject House()
        {
            var house = Ui.Node("House");
            // HouseData holds the three layer objects, each with its own sprite path.
            var data = house.AddComponent<HouseData>();
            data.Top = Ui.Sprite(house, "Top", "Sprites/house_top").gameObject;
            data.Middle = Ui.Sprite(house, "Middle", "Sprites/house_middle").gameObject;
            data.Bottom = Ui.Sprite(house, "Bottom", "Sprites/house_bottom").gameObject;
            return house;
        }

        private static GameObject Furniture()
        {
            var furniture = Ui.Node("Furniture");
            // This root trigger box is separate from the four solid boxes that FurniturePart adds
            // to the corner parts.
            furniture.AddComponent<BoxCollider2D>().isTrigger = true;
            var controller = furniture.AddComponent<FurnitureController>();
            controller.TopLeft = FurniturePart(furniture, "TopLeft");
            controller.TopRight = FurniturePart(furniture, "TopRight");
            controller.BottomLeft = FurniturePart(furniture, "BottomLeft");
            controller.BottomRight = FurniturePart(furniture, "BottomRight");
            return furniture;
        }

        private static GameObject FurniturePart(GameObject furniture, string name)
        {
            // Every corner uses the same furniture sprite. Each gets FurniturePartCollision and
            // then a non-trigger BoxCollider2D on the part itself.
            var part = Ui.Sprite(furniture, name, "Sprites/furniture").gameObject;
            part.AddComponent<FurniturePartCollision>();
            part.AddComponent<BoxCollider2D>();
            return part;
        }
    }
}
