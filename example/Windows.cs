// The start: the Window prefab and the window contents the code loads from Resources.
using UI;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Each private method builds one object tree in code and returns its root GameObject. None of
    /// them is called directly in this class; each is passed as a method group, or wrapped in a
    /// lambda, to Prefabs.Register.
    /// </summary>
    internal static class Windows
    {
        /// <summary>
        /// Each builder names its root object with the same string it is registered under, from
        /// "Window" through "WindowContentChatMessage". A rename has to change both places to keep
        /// them matching.
        /// </summary>
        public static void Register()
        {
            Prefabs.Register("Window", Window);
            Prefabs.Register("WindowContentText", Text);
            Prefabs.Register("WindowContentActionButton", ActionButton);
            Prefabs.Register("WindowContentItems", Items);
            Prefabs.Register("WindowContentItemsItem", ItemsItem);
            Prefabs.Register("WindowContentEquipment", Equipment);
            Prefabs.Register("WindowContentEquipmentPartItem", EquipmentPartItem);
            // The configuration content has no child parts to wire, so it is built inline: a bare
            // node with ConfigurationContent added, returning that component's object. Its rows
            // are the separate ConfigurationItem factory on the next line.
            Prefabs.Register("WindowContentConfiguration", () => Ui.Node("WindowContentConfiguration").AddComponent<ConfigurationContent>().gameObject);
            Prefabs.Register("WindowContentConfigurationItem", ConfigurationItem);
            Prefabs.Register("WindowContentChat", Chat);
            Prefabs.Register("WindowContentChatMessage", ChatMessage);
        }

        private static GameObject Window()
        {
            // The component is added first so that the label can be created under
            // window.gameObject and stored in Title. The factory returns the window's object, not
            // the component.
            var window = Ui.Node("Window").AddComponent<Window>();
            window.Title = Ui.Label(window.gameObject, "WindowTitle");
            return window.gameObject;
        }

        private static GameObject Text()
        {
            var text = Ui.Node("WindowContentText").AddComponent<TextContent>();
            text.Text = Ui.Label(text.gameObject, "WindowText");
            // ActionsPanel is an empty child node, and only its Transform is stored, the same form
            // ItemsContent.ActionsPanel takes below.
            text.ActionsPanel = Ui.Node("ActionsPanel", text.gameObject).transform;
            return text.gameObject;
        }

        private static GameObject ActionButton()
        {
            // The button is created with a null parent, unlike every part built under a content
            // below. HoldButton and then WindowContentActionButton are added to the button's own
            // object, and the hold fill image is made as its child.
            var button = Ui.Button(null, "WindowContentActionButton");
            var hold = button.gameObject.AddComponent<HoldButton>();
            hold.FillImage = Ui.Image(button.gameObject, "HoldFill");
            button.gameObject.AddComponent<WindowContentActionButton>();
            return button.gameObject;
        }

        private static GameObject Items()
        {
            var items = Ui.Node("WindowContentItems").AddComponent<ItemsContent>();
            // Items is an empty holder node, and only its Transform is kept.
            items.Items = Ui.Node("Items", items.gameObject).transform;
            // The two paging buttons take "page_up" and "page_down" as their third argument, the
            // same strings the chat paging buttons use.
            items.ButtonUp = Ui.Button(items.gameObject, "ItemsPageUpButton", "page_up");
            items.ButtonDown = Ui.Button(items.gameObject, "ItemsPageDownButton", "page_down");
            items.PageInformation = Ui.Label(items.gameObject, "PageInformation");
            items.ItemCountInformation = Ui.Label(items.gameObject, "ItemCountInformation");
            items.GoldInformation = Ui.Label(items.gameObject, "GoldInformation");
            items.RubyInformation = Ui.Label(items.gameObject, "RubyInformation");
            // Ui.Add yields the ItemsContentItemSelection component itself, on a child node named
            // ItemSelection. The name, price, count, equipped and description labels and the gold
            // and ruby images are children of that panel, not of the items content.
            var selection = Ui.Add<ItemsContentItemSelection>(items.gameObject, "ItemSelection");
            selection.ItemName = Ui.Label(selection.gameObject, "ItemName");
            selection.ItemDetailsPrice = Ui.Label(selection.gameObject, "ItemPrice");
            selection.ItemDetailsCount = Ui.Label(selection.gameObject, "ItemCount");
            selection.ItemDetailsEquipped = Ui.Label(selection.gameObject, "ItemEquipped");
            selection.ItemDetailsDescription = Ui.Label(selection.gameObject, "ItemDescription");
            selection.GoldImage = Ui.Image(selection.gameObject, "GoldImage");
            selection.RubyImage = Ui.Image(selection.gameObject, "RubyImage");
            // The panel and the content point at each other. Both links are set before the root is
            // returned, so neither reference is left unset once the factory finishes.
            selection.ItemsContent = items;
            items.ItemSelection = selection;
            items.ActionsPanel = Ui.Node("ActionsPanel", items.gameObject).transform;
            return items.gameObject;
        }

        private static GameObject ItemsItem()
        {
            var item = Ui.Node("WindowContentItemsItem").AddComponent<ItemsItem>();
            // Each row carries ItemsItem on its root. The Selected marker, the icon and the three
            // labels are its children, with the Selected image created first.
            item.Selection = Ui.Image(item.gameObject, "Selected");
            item.Icon = Ui.Image(item.gameObject, "ItemIcon");
            item.ItemName = Ui.Label(item.gameObject, "ItemName");
            item.ItemQuantity = Ui.Label(item.gameObject, "ItemQuantity");
            item.ItemPrice = Ui.Label(item.gameObject, "ItemPrice");
            return item.gameObject;
        }

        private static GameObject Equipment()
        {
            var equipment = Ui.Node("WindowContentEquipment").AddComponent<EquipmentContent>();
            // Only an empty EquipmentParts holder is built here, and its Transform is what the
            // content stores. The per-part row is the separate WindowContentEquipmentPartItem
            // factory below.
            equipment.EquipmentParts = Ui.Node("EquipmentParts", equipment.gameObject).transform;
            return equipment.gameObject;
        }

        private static GameObject EquipmentPartItem()
        {
            var item = Ui.Node("WindowContentEquipmentPartItem").AddComponent<EquipmentItem>();
            item.PartName = Ui.Label(item.gameObject, "PartName");
            item.Image = Ui.Image(item.gameObject, "EquipmentIcon");
            item.ItemText = Ui.Label(item.gameObject, "EquipmentName");
            // Each part row has its own remove button, which takes "equipment_remove" as its third
            // argument.
            item.RemoveButton = Ui.Button(item.gameObject, "RemoveButton", "equipment_remove");
            return item.gameObject;
        }

        private static GameObject ConfigurationItem()
        {
            var item = Ui.Node("WindowContentConfigurationItem").AddComponent<ConfigurationContentItem>();
            // These fields take GameObjects, so .gameObject is read from the label, the Slider and
            // the Toggle. Every item is built with both a slider and a toggle, whatever option it
            // later shows.
            item.Label = Ui.Label(item.gameObject, "OptionLabel").gameObject;
            item.Slider = Ui.Add<Slider>(item.gameObject, "OptionSlider").gameObject;
            item.Toggle = Ui.Add<Toggle>(item.gameObject, "OptionToggle").gameObject;
            return item.gameObject;
        }

        private static GameObject Chat()
        {
            var chat = Ui.Node("WindowContentChat").AddComponent<ChatContent>();
            // Chat uses the field names Items, PageInformation, ButtonUp and ButtonDown, as
            // ItemsContent does. Here Items holds the Transform of the ChatMessages holder node.
            chat.Items = Ui.Node("ChatMessages", chat.gameObject).transform;
            chat.PageInformation = Ui.Label(chat.gameObject, "ChatPageInformation");
            chat.ButtonUp = Ui.Button(chat.gameObject, "ChatPageUpButton", "page_up");
            chat.ButtonDown = Ui.Button(chat.gameObject, "ChatPageDownButton", "page_down");
            // The input field takes "chat_placeholder" as its third argument.
            chat.MessageInputField = Ui.Input(chat.gameObject, "ChatInputField", "chat_placeholder");
            return chat.gameObject;
        }

        private static GameObject ChatMessage()
        {
            // The message root is made by Ui.Image with a null parent, so the root object carries
            // an image itself. ChatContentMessage is added to that same object, and the name, text
            // and time labels are its children.
            var message = Ui.Image(null, "WindowContentChatMessage").gameObject.AddComponent<ChatContentMessage>();
            message.Name = Ui.Label(message.gameObject, "ChatName");
            message.Text = Ui.Label(message.gameObject, "ChatText");
            message.DateTime = Ui.Label(message.gameObject, "ChatTime");
            return message.gameObject;
        }
    }
}
