/*
 * Loads the shipped item and language data and checks lookups on it: icons, seed and usable flags,
 * field sprites and localized texts. Host.Reset and a new GameObject carrying Manager prepare the
 * localization before its texts are loaded.
 */
using Inventory;
using Localization;
using UnityEngine;
using Xunit;

namespace Tests
{
    // The rules of the item database and of the localization, on the data files the client ships.
    public class DataTests
    {
        [Fact]
        public void TheItemDatabaseTakesIconsSeedsAndPlantsFromTheDataFiles()
        {
            ItemHelper.LoadItemDatabase();

            Assert.Equal("Icons/pick", ItemHelper.GetSprite(6));
            Assert.Equal("Icons/seed_wheat", ItemHelper.GetSprite(7));
            // An id the database lacks, 99, falls back to the unknown icon.
            Assert.Equal("Icons/unknown", ItemHelper.GetSprite(99));
            // Item 7 is a seed and usable; item 22 is usable too.
            Assert.True(ItemHelper.IsSeed(7) && ItemHelper.CanUseItem(7) && ItemHelper.CanUseItem(22));
            // Item 8 is neither a seed nor usable, and item 30 is not usable.
            Assert.False(ItemHelper.IsSeed(8) || ItemHelper.CanUseItem(8) || ItemHelper.CanUseItem(30));
            // A grown field with plant 1 maps to the wheat field sprite.
            Assert.Equal("field_wheat", BuildingArea.FarmAreaFieldSpriteFactory.GetSprite(new BuildingArea.FarmAreaField { PlantId = 1, PlantType = BuildingArea.PlantType.GROWN }));
        }

        [Fact]
        public void TextsComeInTheChosenLanguageWithTheItemNamesOfTheDataFiles()
        {
            Host.Reset();
            // Manager.instance is only used after this component is added.
            new GameObject("LocalizationManager").AddComponent<Manager>();

            Manager.instance.LoadLocalizedText((int)Language.German);

            Assert.Equal("Weizensamen", Manager.GetLocalizedValue("item_7_name"));
            Assert.Equal("Spitzhacke", Manager.GetLocalizedValue("item_6_name"));
            // The argument 100 is filled into the localized sentence.
            Assert.Equal("Dieses Grundstück ist für 100 Gold zu verkaufen.", Manager.GetLocalizedValue("sign_lot_buy", 100));
            // A missing key comes back unchanged as its own text.
            Assert.Equal("no_such_key", Manager.GetLocalizedValue("no_such_key"));
        }
    }
}
