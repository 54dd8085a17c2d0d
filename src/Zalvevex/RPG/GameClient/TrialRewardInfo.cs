/*
 * Popup listing the items of one trial reward. InitData parses the reward's Show string into
 * id/count pairs, reuses or creates one StepRewardItem slot per pair, hides leftover slots, and
 * lays out the table. Close destroys every slot, so the next InitData creates them anew.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class TrialRewardInfo : MonoBehaviour
    {
        [SerializeField]
        protected GameObject RewardItemPrefab;
        [SerializeField]
        protected UIScrollView Scroll;
        [SerializeField]
        protected UITable ItemsRoot;
        [SerializeField]
        protected UILabel Title;

        private Dictionary<int, ArenaRewardModel> _RewardDict;

        /// <summary>
        /// Index i holds the slot for pair i of the most recent InitData.
        /// </summary>
        private readonly List<StepRewardItem> _list = new List<StepRewardItem>();

        public void InitData( int rewardID )
        {
            Title.text = GameEntry.Localization.GetString("D_Trial_Reward_Title");

            TrialRewardModel model = GameEntry.Model.getModel<TrialRewardModel>("trialreward", rewardID);

            Debug.Log(rewardID + " , " + model.Show);

            // "101;2|205;10" gives two slots, item 101 ×2 and item 205 ×10. Each pair needs two
            // numeric parts, otherwise parsing throws.
            var twoParams = model.Show.Split(new char[] { '|' });
            for (int i = 0; i < twoParams.Length; i++)
            {
                var items = twoParams[i].Split(new char[] { ';' });

                int propID = int.Parse(items[0]);
                int num = int.Parse(items[1]);

                // Slots from an earlier call are reused and set again; new ones are created only
                // when more pairs are needed.
                StepRewardItem item = i < _list.Count ? _list[i] : null;
                if (item == null)
                {
                    item = NGUITools.AddChild(ItemsRoot.gameObject, RewardItemPrefab).GetComponent<StepRewardItem>();
                    _list.Add(item);
                }
                item.SetData(1054, propID, num);
                item.gameObject.SetActive(true);
            }
            // Slots beyond this reward's pairs are hidden.
            for (int i = twoParams.Length; i < _list.Count; i++)
            {
                _list[i].gameObject.SetActive(false);
            }
            GameEntry.UI.makeAtlas(1054);
            ItemsRoot.Reposition();
            Scroll.ResetPosition();

            gameObject.SetActive(true);
        }

        public void Close()
        {
            // Clearing the list together with destroying the children keeps it from holding
            // destroyed slots.
            NGUITools.DestroyChildren(ItemsRoot.transform);
            _list.Clear();
            gameObject.SetActive(false);

        }
    }
}
