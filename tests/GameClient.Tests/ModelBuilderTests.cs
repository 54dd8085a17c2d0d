using Xunit;
using Zalvevex.RPG.GameClient;

namespace GameClient.Tests
{
    public class ModelBuilderTests
    {
        [Fact]
        public void RowBecomesTheSheetsModel()
        {
            string[] row = ",101,icon_101,D_Item_101,D_Item_Desc_101,D_Item_Get_101,3,4,2,7;8,x".Split(',');

            ItemModel item = Assert.IsType<ItemModel>(ModelBuilder.BuildSystemModel("item", row));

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
        public void EmptyIdOrUnknownSheetGivesNoModel()
        {
            Assert.Null(ModelBuilder.BuildSystemModel("item", ",,icon".Split(',')));
            Assert.Null(ModelBuilder.BuildSystemModel("Item", ",101,icon".Split(',')));
        }
    }
}
