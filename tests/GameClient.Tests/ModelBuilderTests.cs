/*
 * Checks that ModelBuilder.BuildSystemModel turns a comma-split CSV row into the model type for a
 * sheet name, reading each column by its position. Decimal cells are read with a dot whatever the
 * device's number format. An empty id cell or an unknown sheet name gives null instead of a model.
 */
using Xunit;
using Zalvevex.RPG.GameClient;

namespace GameClient.Tests
{
    public class ModelBuilderTests
    {
        [Fact]
        public void RowBecomesTheSheetsModel()
        {
            // Splitting on commas keeps the leading empty cell, so index 0 is empty and the id 101
            // sits at index 1; "7;8" stays one cell because only commas split.
            string[] row = ",101,icon_101,D_Item_101,D_Item_Desc_101,D_Item_Get_101,3,4,2,7;8,x".Split(',');

            ItemModel item = Assert.IsType<ItemModel>(ModelBuilder.BuildSystemModel("item", row));

            // Item columns map by position: 2 is the icon, 4 the description, 6 the order, 7 the
            // quality, 8 the type, and 9 and 10 the two parameters; columns 3 and 5 are not
            // checked here.
            Assert.Equal(101, item.getID());
            Assert.Equal("icon_101", item.Icon);
            Assert.Equal("D_Item_Desc_101", item.Describe);
            Assert.Equal(3, item.Order);
            Assert.Equal(4, item.Quality);
            Assert.Equal(2, item.ItemType);
            Assert.Equal("7;8", item.Para1);
            Assert.Equal("x", item.Para2);
        }

        [Fact]
        public void StatRowsReadTheirDecimalsWithADotOnADeviceWhoseLocaleUsesAComma()
        {
            // Each build runs inside WithCommaDecimals, so these values hold only if the builder
            // parses the dot-separated strings independently of the current culture.
            MonsterModel monster = Assert.IsType<MonsterModel>(TestGame.WithCommaDecimals(() => ModelBuilder.BuildSystemModel("monster",
                ",99001,D_Monster_Name_99001,Monster_Icon_99001,Monster_Goblin,1,30,200,10,90,0.05,1.5,0.2,0.3,0.4,99101,0,0,0,1,5,0,Monster_Normal".Split(','))));
            Assert.Equal(new[] { 0.05, 1.5, 0.2, 0.3, 0.4 },
                new[] { monster.getCRI(), monster.getCritDamage(), monster.getCritReduce(), monster.getAccuracy(), monster.getResistance() });
            HeroModel hero = Assert.IsType<HeroModel>(TestGame.WithCommaDecimals(() => ModelBuilder.BuildSystemModel("hero", ",1,1,0,80,500,20,100,0.1,1.5,0,0,0,1,100,1.2".Split(','))));
            Assert.Equal(new[] { 0.1, 1.5, 1.2 }, new[] { hero.getCRI(), hero.getCritDamage(), hero.getEnhenceRate() });
            LeadModel lead = Assert.IsType<LeadModel>(TestGame.WithCommaDecimals(() => ModelBuilder.BuildSystemModel("lead", ",1,1,100,10,100,10,10,0.1,1.5,0,0,0,0,0,0,0".Split(','))));
            Assert.Equal(new[] { 0.1, 1.5 }, new[] { lead.getCRI(), lead.getCritDamage() });
            // PetDataModel keeps its rate as a float, hence the expected value 0.25f.
            PetDataModel pet = Assert.IsType<PetDataModel>(TestGame.WithCommaDecimals(() => ModelBuilder.BuildSystemModel("petdata", ",3001,3000,1,100,10,100,10,5,0.25,0.25,0.25,0".Split(','))));
            Assert.Equal(0.25f, pet.AtkRate);
        }

        [Fact]
        public void EmptyIdOrUnknownSheetGivesNoModel()
        {
            // ",,icon" leaves the id cell empty, so there is no model; "Item" differs from "item"
            // only in case and still gives null, so sheet names match case-sensitively.
            Assert.Null(ModelBuilder.BuildSystemModel("item", ",,icon".Split(',')));
            Assert.Null(ModelBuilder.BuildSystemModel("Item", ",101,icon".Split(',')));
        }
    }
}
