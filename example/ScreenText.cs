// The start: nothing is drawn, so the screen is printed as text: the active canvases and the
// open window with their texts and controls, and where the player stands.
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds a fresh text snapshot on each call. Nothing is kept between calls.
    /// </summary>
    internal static class ScreenText
    {
        /// <summary>
        /// The player section needs a camera tagged MainCamera and an AudioManager with at least
        /// one Sfx sound. First throws when no Sfx sound exists.
        /// </summary>
        public static string Print()
        {
            var text = new StringBuilder();
            // Only active root objects count as canvases. A canvas that yields no lines gets no
            // header.
            foreach (GameObject canvas in Host.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy && IsCanvas(o)))
            {
                var lines = new StringBuilder();
                // The touch controls canvas is summed up by ActionBar instead of walking its
                // children.
                if (canvas.name == "TouchControlController")
                {
                    ActionBar(canvas, lines);
                }
                else
                {
                    foreach (Transform child in canvas.transform)
                    {
                        Widget(child.gameObject, lines);
                    }
                }
                if (lines.Length > 0)
                {
                    text.AppendLine($"[{canvas.name}]").Append(lines);
                }
            }
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            // Scenes at build index 0 and 1 never get the player section, even when a
            // Player-tagged object exists.
            if (player != null && SceneManager.GetActiveScene().buildIndex > 1)
            {
                var channel = Game.GameManager.CurrentChannel;
                // Movement is looked up on the player's first child only.
                var facing = player.transform.GetChild(0).GetComponent<Character.Movement>().CurrentViewDirection;
                float camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().orthographicSize;
                float sfx = Object.FindObjectOfType<Audio.AudioManager>().Sounds.First(sound => sound.Type == Audio.SoundType.Sfx).Source.volume;
                text.AppendLine($"Player in channel {channel.Id} ({channel.ChannelType}) at {Position(player)} facing {facing}{Worn(player)}, camera size {camera:0.00}, sound effects volume {sfx:0.00}");
                // Nested objects are visited too, not just roots, so each matching component gets
                // its own line.
                foreach (GameObject thing in Host.Objects.Where(o => o.activeInHierarchy && o != player))
                {
                    World(thing, text);
                }
                // Only root fences count here. Fences parented to a lot are counted with that lot.
                int gateFences = Host.Objects.Count(o => o.name == "Fence(Clone)" && o.transform.parent == null);
                if (gateFences > 0)
                {
                    text.AppendLine($"  {gateFences} fences close the gates");
                }
            }
            return text.ToString();
        }

        // What the world shows around the player.
        private static void World(GameObject thing, StringBuilder text)
        {
            string at = " at " + Position(thing);
            // The first matching component decides the line, so an object carrying two of these is
            // listed under the earlier branch.
            if (thing.GetComponent<Character.Controller>() is Character.Controller character)
            {
                // A character with neither Merchant nor NpcController is printed as a player.
                string kind = thing.GetComponent<Merchant.Merchant>() != null ? "Merchant" : thing.GetComponent<NPC.NpcController>() != null ? "NPC" : "Player";
                text.AppendLine($"  {kind} {character.Username}{at}{Worn(thing)}");
            }
            else if (thing.GetComponent<Warp.WarpData>() is Warp.WarpData warp)
            {
                text.AppendLine($"  Warp to channel {warp.Warp.TargetChannelId}{at}");
            }
            else if (thing.GetComponent<Portal.PortalEnterTrigger>() is Portal.PortalEnterTrigger portal)
            {
                text.AppendLine($"  Portal ({portal.Portal.Type}){at}");
            }
            else if (thing.GetComponent<Game.Lootable>() != null)
            {
                text.AppendLine($"  Loot{at}");
            }
            else if (thing.GetComponent<BuildingArea.LotData>() is BuildingArea.LotData lotData)
            {
                var lot = lotData.Lot;
                // Ownership by the current character wins over the sale flag.
                string state = lot.CharacterId == Game.GameManager.CurrentCharacterId ? "yours" : lot.IsForSale ? $"for sale for {lot.Price}" : "not for sale";
                // Fences count direct children only, while signs are searched through the whole
                // active subtree.
                int fences = thing.transform.Cast<Transform>().Count(c => c.name == "Fence(Clone)");
                int signs = thing.GetComponentsInChildren<BuildingArea.SignInteractable>().Length;
                text.AppendLine($"  Lot {lot.Id}{at}, {lot.Width}x{lot.Height}, {state}, {fences} fences, {signs} sign");
            }
            else if (thing.GetComponent<BuildingArea.HouseData>() is BuildingArea.HouseData house)
            {
                text.AppendLine($"  House {house.House.Id}{at}");
            }
            else if (thing.GetComponent<BuildingArea.HouseController>() is BuildingArea.HouseController inside)
            {
                text.AppendLine($"  Inside house {inside.GetHouse().Id}, {inside.GetHouse().InnerWidth}x{inside.GetHouse().InnerHeight}");
            }
            else if (thing.GetComponent<BuildingArea.FurnitureController>() is BuildingArea.FurnitureController furniture)
            {
                text.AppendLine($"  {Localization.Manager.GetLocalizedValue($"item_{furniture.HouseItem.ItemId}_name")}{at}");
            }
            else if (thing.GetComponent<BuildingArea.FarmAreaFieldData>() is BuildingArea.FarmAreaFieldData field)
            {
                text.AppendLine($"  Field {field.FarmAreaField.PlantType}{at}");
            }
        }

        private static bool IsCanvas(GameObject root)
        {
            return root.name.Contains("Canvas") || root.name == "TouchControlController";
        }

        private static string Worn(GameObject character)
        {
            var body = character.GetComponent<Character.CharacterBody>();
            // Only parts whose Renderer is enabled are listed. With none, nothing is appended. The
            // object must carry CharacterBody.
            string worn = string.Join(", ", new[] { body.Head, body.Torso, body.Legs, body.Feet }
                .Where(p => p.GetComponent<Renderer>().enabled).Select(p => $"{p.name.ToLower()} {p.GetComponent<Character.ReSkinAnimation>().spriteSheetName}"));
            return worn.Length > 0 ? " wearing " + worn : string.Empty;
        }

        private static string Position(GameObject gameObject)
        {
            // Two decimals: a position of 1.5, -2 prints as (1.50, -2.00).
            return $"({gameObject.transform.position.x:0.00}, {gameObject.transform.position.y:0.00})";
        }

        private static void Widget(GameObject widget, StringBuilder text)
        {
            // An inactive widget hides its whole subtree.
            if (!widget.activeInHierarchy)
            {
                return;
            }
            string label = widget.GetComponentInChildren<Text>()?.text;
            if (widget.GetComponent<InputField>() is InputField input)
            {
                // Fields whose name contains Password print one asterisk per character, so only
                // the length shows.
                string value = widget.name.Contains("Password") ? new string('*', input.text.Length) : input.text;
                text.AppendLine($"  {widget.name}: \"{value}\"" + (input.text.Length == 0 ? $" ({input.placeholder.GetComponent<Text>().text})" : string.Empty));
            }
            else if (widget.GetComponent<Button>() is Button button)
            {
                // A button counts as off when it is not interactable, or when it is disabled and
                // no enabled HoldButton stands in.
                bool off = !button.interactable || !(button.enabled || widget.GetComponent<UI.HoldButton>()?.enabled == true);
                bool selected = widget.GetComponent<UI.Selectable>()?.IsSelected == true;
                text.AppendLine($"  {(selected ? ">" : " ")}[{label}] {widget.name}" + (off ? " (off)" : string.Empty));
            }
            else if (widget.GetComponent<Toggle>() is Toggle toggle)
            {
                text.AppendLine($"  [{(toggle.isOn ? "x" : " ")}] {label} ({widget.name})");
            }
            else if (widget.GetComponent<Dropdown>() is Dropdown dropdown)
            {
                // A dropdown value outside the options prints an empty selection instead of
                // throwing.
                text.AppendLine($"  {widget.name}: {dropdown.options.ElementAtOrDefault(dropdown.value)?.text} of {string.Join(", ", dropdown.options.Select(o => o.text))}");
            }
            else if (widget.GetComponent<Slider>() is Slider slider)
            {
                // Bounds use 0.##, so a 0-to-1 slider at 0.5 prints 0.50 (0-1).
                text.AppendLine($"  {widget.name}: {slider.value:0.00} ({slider.minValue:0.##}-{slider.maxValue:0.##})");
            }
            else
            {
                if (widget.GetComponent<Text>() is Text words && words.text.Length > 0)
                {
                    // Later lines get the same two-space indent as the first.
                    text.AppendLine("  " + words.text.Replace("\n", "\n  ").TrimEnd());
                }
                if (widget.GetComponent<Image>() is Image image && image.enabled && image.overrideSprite != null)
                {
                    text.AppendLine($"  {widget.name}: {image.overrideSprite.name}");
                }
                if (widget.GetComponent<UI.WindowContent.ItemsItem>() is UI.WindowContent.ItemsItem item && item.Item != null)
                {
                    string price = item.ItemPrice.text.Length == 0 ? string.Empty : $" for {item.ItemPrice.text}" + (item.ItemPrice.color.Equals(item.PRICE_CANT_AFFORD) ? " (too dear)" : string.Empty);
                    string quantity = item.ItemQuantity.text.Length == 0 ? string.Empty : " " + item.ItemQuantity.text;
                    text.AppendLine($"  {(item.Selection.enabled ? ">" : " ")}{item.ItemName.text}{quantity}{price}");
                    // An item line stands for the whole item, and its children are not walked.
                    return;
                }
                foreach (Transform child in widget.transform)
                {
                    Widget(child.gameObject, text);
                }
            }
        }

        private static void ActionBar(GameObject canvas, StringBuilder text)
        {
            var controls = canvas.GetComponent<Controls.TouchControlsController>();
            if (controls.Joystick.gameObject.activeInHierarchy)
            {
                text.AppendLine("  Joystick");
            }
            var button = controls.UseSelectedItemButton;
            // An icon faded to alpha 0 counts as no selected item.
            if (button.IconImage.GetComponent<CanvasGroup>().alpha > 0f && button.IconImage.overrideSprite != null)
            {
                text.AppendLine($"  Selected item: {button.IconImage.overrideSprite.name} {button.Text.text}");
            }
        }
    }
}
