// The start: the Player of the login scene and the Character prefab (NPCs, merchants and
// other players), each a body of seven animated parts.
using Character;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Both builders return a root made by Ui.Node, so it starts inactive until a caller activates
    /// it.
    /// </summary>
    internal static class Characters
    {
        public static GameObject Player()
        {
            var player = Ui.Node("Player");
            player.tag = "Player";
            player.AddComponent<Rigidbody2D>();
            // Only the player is tagged "Player" and gets a collider, a 0.2 by 0.2 box; Character
            // gets none.
            player.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
            // False marks each part's Movement as not network controlled; Character passes true.
            Body(player, false);
            player.AddComponent<Character.Controller>();
            player.AddComponent<Action.Controller>();
            player.AddComponent<MovementNetwork>();
            return player;
        }

        public static GameObject Character()
        {
            var character = Ui.Node("Character");
            character.AddComponent<Rigidbody2D>();
            // True marks every part's Movement as network controlled, since these bodies move for
            // NPCs, merchants and other players.
            Body(character, true);
            character.AddComponent<Character.Controller>();
            return character;
        }

        // The body part first: Action.Controller and MovementNetwork take child 0's Movement.
        private static void Body(GameObject character, bool isNetworkControled)
        {
            var body = character.AddComponent<CharacterBody>();
            body.Body = Part(character, "Body", "Characters", isNetworkControled);
            body.Eyes = Part(character, "Eyes", "Characters/Eyes", isNetworkControled);
            body.Head = Part(character, "Head", "Characters/Head", isNetworkControled);
            body.Hair = Part(character, "Hair", "Characters/Hair", isNetworkControled);
            body.Torso = Part(character, "Torso", "Characters/Torso", isNetworkControled);
            body.Legs = Part(character, "Legs", "Characters/Legs", isNetworkControled);
            body.Feet = Part(character, "Feet", "Characters/Feet", isNetworkControled);
        }

        /// <summary>
        /// Each part is a child node with its own Animator, Movement and ReSkinAnimation, so it
        /// stays active and wakes with its root.
        /// </summary>
        private static GameObject Part(GameObject character, string name, string spriteFolder, bool isNetworkControled)
        {
            // The first sprite is frame "0" of the folder, e.g. "Characters/Hair/0"; the body part
            // loads "Characters/0".
            var part = Ui.Sprite(character, name, spriteFolder + "/0").gameObject;
            part.AddComponent<Animator>();
            part.AddComponent<Movement>().IsNetworkControled = isNetworkControled;
            // ReSkinAnimation is given the same folder the starting sprite came from.
            part.AddComponent<ReSkinAnimation>().spriteFolder = spriteFolder;
            return part;
        }
    }
}
