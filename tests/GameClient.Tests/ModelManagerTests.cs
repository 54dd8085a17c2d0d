/*
 * Feeds an in-memory CSV sheet to ModelManager's private load callback, as the resource component
 * would once the file has loaded. It then checks which rows become models, which row wins for a
 * repeated id, and how a lookup by lists of ids reads them back.
 */
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    public class ModelManagerTests
    {
        [Fact]
        public void SheetSkipsHeaderAndBadRowsAndKeepsFirstOfAnId()
        {
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                // The first three lines begin with '#' and are headers; the rows after them cover
                // a CRLF ending, a blank line, a one-cell line, an empty id and a repeated id 101.
                string sheet = "#,Id,Icon\n#,int,string\n#,Row id,Icon\n"
                    + ",101,first,n,d,g,1,2,3,p,q\r\n"
                    + "\n"
                    + "lonely\n"
                    + ",,no-id,n,d,g,1,2,3,p,q\n"
                    + ",101,second,n,d,g,1,2,3,p,q\n"
                    + ",102,other,n,d,g,1,2,3,p,q";
                // What the resource component calls when the sheet's file has loaded.
                typeof(ModelManager).GetMethod("OnLoadDataSuccess", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(GameEntry.Model, new object[] { "Assets/Main/DataTables/item.csv", new TextAsset(sheet), 0f, null });

                var items = GameEntry.Model.getModels<ItemModel>("item");
                // Only 101 and 102 survive, and 101 keeps the first row's icon; Para2 reading "q"
                // shows the trailing carriage return was removed.
                Assert.Equal(new[] { 101, 102 }, items.Keys);
                Assert.Equal("first", items[101].Icon);
                Assert.Equal("q", items[101].Para2);
                // In "101;103|102", '|' separates lists and ';' separates ids within one; 103 has
                // no model, so the first list holds only 101.
                Assert.Single(GameEntry.Model.getModelList<ItemModel>("item", "101;103|102")[0]);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }
    }
}
