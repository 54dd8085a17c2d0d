using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The arena's reward preview for one stage of the trophy bar: the items of the "arenareward"
    /// row of that type and stage, shown beside the icon that was touched.
    /// </summary>
    public class StepRewards : MonoBehaviour
    {
        private const int ArenaFormId = 1052;

        [SerializeField]
        protected GameObject RewardItemPrefab;
        [SerializeField]
        protected UIGrid ItemsRoot;

        private readonly List<StepRewardItem> _list = new List<StepRewardItem>();

        protected void Awake()
        {
            // The template stays in the panel; only its copies are shown.
            RewardItemPrefab.SetActive(false);
        }

        /// <summary>
        /// Shows the rewards of the "arenareward" row whose Type and Stage match, at the place of
        /// target. Show has the form "propId;num|propId;num"; slots left over from a longer stage
        /// are hidden. With no matching row the panel opens empty.
        /// </summary>
        public void SetStage(int type, int stage, Transform target)
        {
            ArenaRewardModel model = null;
            foreach (ArenaRewardModel reward in GameEntry.Model.getModels<ArenaRewardModel>("arenareward").Values)
            {
                if (reward.Type == type && reward.Stage == stage)
                {
                    model = reward;
                    break;
                }
            }

            string[] rewards = model == null ? new string[0] : model.Show.Split('|');
            for (int i = 0; i < rewards.Length; i++)
            {
                string[] items = rewards[i].Split(';');
                if (i >= _list.Count)
                {
                    _list.Add(NGUITools.AddChild(ItemsRoot.gameObject, RewardItemPrefab).GetComponent<StepRewardItem>());
                }
                _list[i].gameObject.SetActive(true);
                _list[i].SetData(ArenaFormId, int.Parse(items[0]), int.Parse(items[1]));
            }
            for (int i = rewards.Length; i < _list.Count; i++)
            {
                _list[i].gameObject.SetActive(false);
            }
            ItemsRoot.Reposition();

            transform.position = target.position;
            gameObject.SetActive(true);
        }
    }
}
