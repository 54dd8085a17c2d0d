using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The arena's rank rewards: one row for each rank bracket of the "arenareward" sheet (Type
    /// 1), with its ranks and its items.
    /// </summary>
    public class RankRewards : MonoBehaviour
    {
        private const int ArenaFormId = 1052;
        private const int RankRewardType = 1;

        [SerializeField]
        protected GameObject RankItemPrefab;
        [SerializeField]
        protected GameObject RewardItemPrefab;
        [SerializeField]
        protected UITable RanksRoot;

        private bool _built;

        protected void Awake()
        {
            // The templates stay in the panel; only their copies are shown.
            RankItemPrefab.SetActive(false);
            RewardItemPrefab.SetActive(false);
        }

        /// <summary>
        /// Builds the rows the first time and shows the panel. The rows follow the sheet's rank
        /// order: a row's Stage is the last rank of its bracket, which starts after the Stage of
        /// the row before, so Stages 1, 3, 10 read "1", "2-3", "4-10".
        /// </summary>
        public void Show()
        {
            if (!_built)
            {
                List<ArenaRewardModel> rows = new List<ArenaRewardModel>();
                foreach (ArenaRewardModel reward in GameEntry.Model.getModels<ArenaRewardModel>("arenareward").Values)
                {
                    if (reward.Type == RankRewardType)
                    {
                        rows.Add(reward);
                    }
                }
                rows.Sort((a, b) => a.Stage.CompareTo(b.Stage));

                int first = 1;
                for (int i = 0; i < rows.Count; i++)
                {
                    GameObject row = NGUITools.AddChild(RanksRoot.gameObject, RankItemPrefab);
                    row.SetActive(true);
                    row.transform.FindChild("Rank").GetComponent<UILabel>().text = first == rows[i].Stage ? first.ToString() : string.Format("{0}-{1}", first, rows[i].Stage);
                    first = rows[i].Stage + 1;

                    GameObject items = row.transform.FindChild("Items").gameObject;
                    string[] rewards = rows[i].Show.Split('|');
                    for (int j = 0; j < rewards.Length; j++)
                    {
                        string[] item = rewards[j].Split(';');
                        GameObject go = NGUITools.AddChild(items, RewardItemPrefab);
                        go.SetActive(true);
                        go.GetComponent<StepRewardItem>().SetData(ArenaFormId, int.Parse(item[0]), int.Parse(item[1]));
                    }
                    items.GetComponent<UIGrid>().Reposition();
                }
                RanksRoot.Reposition();
                _built = true;
            }

            gameObject.SetActive(true);
        }
    }
}
