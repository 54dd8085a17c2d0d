/*
 * Reward popup that plays a sound, parses userData as "id;count" entries joined by '|', adds a
 * PropItem per entry to a grid and sizes the background to the rows used. Items of quality 3 or
 * more also get an effect whose RenderQueueManager targets this form's panel. Closing fires
 * RewardFormClose through the event system.
 */
using UnityEngine;
using System;

namespace Zalvevex.RPG.GameClient
{
    public class ItemRewardForm : NGUIForm
    {
        [SerializeField]
        private GameObject m_PropItem;
        [SerializeField]
        private GameObject m_QualityEffect;

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            GameEntry.Sound.PlaySound("Assets/Main/Sound/UI/UI_Get_Reward.mp3", "SoundEffect");
            string[] data_list = userData.ToString().Split('|');

            var grid = transform.FindChild("Reward/Grid").gameObject;
            // Fewer than four entries use the small grid instead.
            if (data_list.Length < 4)
            {
                grid = transform.FindChild("Reward/GridSmall").gameObject;
            }
            int index = 0;

            foreach (var data in data_list)
            {
                // At most twelve entries are shown; any beyond are skipped.
                if (index >= 12)
                {
                    break;
                }
                index++;
                var go = NGUITools.AddChild(grid, m_PropItem);
                string[] idAndCount = data.Split(';');
                var propItem = go.GetComponent<PropItem>();
                // Each entry must hold an integer id and count; int.Parse throws on anything else.
                propItem.UpdateItem(1010, int.Parse(idAndCount[0]), int.Parse(idAndCount[1]), string.Empty);

                ItemModel model = GameEntry.Model.getModel<ItemModel>("Item", int.Parse(idAndCount[0]));
                if (model.Quality >= 3)
                {
                    var eff = NGUITools.AddChild(go, m_QualityEffect);
                    var rend = eff.GetComponent<RenderQueueManager>();
                    var panel = GetComponent<UIPanel>();
                    if (null != rend)
                    {
                        rend.Target = panel;
                    }
                }

            }
            grid.GetComponent<UIGrid>().Reposition();
            // Rows are counted as four items each: 5 items give (5-1)/4+1 = 2 rows, 12 give 3. A
            // single row adds 50 to the height and the background gets a further 35, so with a
            // cell height of 100 one row gives a background of 185.
            int lineCount = (index - 1) / 4 + 1;
            int height = ((int)grid.GetComponent<UIGrid>().cellHeight) * lineCount;
            if (lineCount < 2)
            {
                height += 50;
            }
            transform.FindChild("Reward/BackGround").GetComponent<UISprite>().height = height + 35;
            GameEntry.UI.makeAtlas(1010);

        }

        protected internal override void OnClose(object userData)
        {
            base.OnClose(userData);
            GameEntry.Event.Fire(EventId.RewardFormClose, new CommonEventArgs((int)EventId.RewardFormClose, null));
        }

        public void OnExitClick()
        {
            // Both grids are emptied, since either may have been filled.
            NGUITools.DestroyChildren(transform.FindChild("Reward/Grid"));
            NGUITools.DestroyChildren(transform.FindChild("Reward/GridSmall"));
            GameEntry.UI.CloseUIForm(1010, null, "Window");
        }
    }
}
