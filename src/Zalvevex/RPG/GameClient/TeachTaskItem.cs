/*
 * Renders one training-task row. InitData loads the task model, fills the name and formatted
 * description, shows the widget that matches the task state, and shows the first loot entry in the
 * PropItem under m_PropPos. The accept and reward buttons send requests carrying the stored task
 * id.
 */
using System;
using UnityEngine;


namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 军训试炼单个条目
    /// </summary>
    public class TeachTaskItem : MonoBehaviour
    {

        #region Member Variables
        //游戏对象
        [SerializeField]
        private UILabel m_TaskName;
        [SerializeField]
        private UILabel m_TaskDescription;

        [SerializeField]
        private GameObject m_PropItem;

        [SerializeField]
        private GameObject m_PropPos;

        [SerializeField]
        private GameObject m_ProgressText;

        [SerializeField]
        private UIButton m_ButtonAccept;
        [SerializeField]
        private UIButton m_ButtonReward;
        [SerializeField]
        private GameObject m_Finished;


        private GameEnum.TeachTaskState m_TeachTaskState;

        TaskModel _taskModel;
        #endregion

        private PropItem propItem;
        /// <summary>
        /// Stays -1 until InitData runs, and the accept or reward request would send that -1.
        /// </summary>
        private int m_TeachTaskID = -1;
        public void InitDefault()
        {
            // Creates the PropItem that InitData later reads as child 0 of m_PropPos.
            propItem = NGUITools.AddChild(m_PropPos, m_PropItem).GetComponent<PropItem>();
        }

        /// <summary>
        /// 传任务id
        /// </summary>
        /// <param name="taskID"></param>
        public void InitData(int taskID, GameEnum.TeachTaskState state)
        {
            m_TeachTaskID = taskID;
            m_TeachTaskState = state;
            _taskModel = GameEntry.Model.getModel<TaskModel>("task",taskID);
            m_TaskName.text = GameEntry.Localization.GetString(_taskModel.Name);
            // The ';' parts of DescribeNum are passed as the format arguments for the localized
            // description.
            m_TaskDescription.text = GameEntry.Localization.GetString(_taskModel.Describe, _taskModel.DescribeNum.Split(new char[]{';'}));
            // Each known state shows exactly one widget: accept button, progress text, reward
            // button or finished mark. Any other state shows none of them.
            m_ButtonAccept.gameObject.SetActive(m_TeachTaskState == GameEnum.TeachTaskState.Acceptable);

            m_ProgressText.SetActive(m_TeachTaskState == GameEnum.TeachTaskState.Doing);

            m_ButtonReward.gameObject.SetActive(m_TeachTaskState == GameEnum.TeachTaskState.Completed);

            m_Finished.SetActive(m_TeachTaskState == GameEnum.TeachTaskState.Rewarded);

            // Only the first two parts are read as id and count, so "3001;5" shows item 3001 ×5.
            // Fewer than two parts throws.
            string[] loot = _taskModel.showloot.Split(new char[]{';'});

            PropItem item = m_PropPos.transform.GetChild(0).GetComponent<PropItem>();
            item.UpdateItem(1054, int.Parse(loot[0]), int.Parse(loot[1]), string.Empty);
            // Clicking the prop opens item tips for its id.
            item.SetDelegate(onPropItemClick);


        }

        public void OnItemClicked()
        {

        }
        private void onPropItemClick(int itemId)
        {
            UIManager.OpenItemTips(itemId);
        }

        public void OnTaskReward()
        {
            CSTakeTeachTaskReward p = new CSTakeTeachTaskReward();
            p.taskId = this.m_TeachTaskID;
            GameEntry.Network.Send("task.teach.reward", p);
        }
        public void OnTaskAccept()
        {
            CSTeachTaskAccept p = new CSTeachTaskAccept();
            p.taskId = this.m_TeachTaskID;
            GameEntry.Network.Send("task.teach.accept", p);
        }
    }
}
