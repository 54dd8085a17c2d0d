using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Helpers shared by the screens: sprite names for quality frames and stars, the player's item
    /// counts, and the player's progress through the chapters, stages and stories.
    /// </summary>
    /// <remarks>
    /// A chapter's stages are its Phase cell read as groups ('|' between groups, ';' within one);
    /// the first group is the chapter's normal line. A stage counts as cleared once the player's
    /// data holds stars for it (UserData.UserPhases).
    /// </remarks>
    public static class UIFunction
    {
        #region Sprites

        /// <summary>
        /// The small quality frame of a hero head, for example "Quality_Small_3".
        /// </summary>
        public static string GetQualityImageSmall(int quality)
        {
            return "Quality_Small_" + quality;
        }

        /// <summary>
        /// The middle-sized quality frame of a hero card, for example "Quality_Middle_3".
        /// </summary>
        public static string getQualityImageMiddle(int quality)
        {
            return "Quality_Middle_" + quality;
        }

        /// <summary>
        /// The quality badge shown beside a hero's name, for example "Quality_Icon_3".
        /// </summary>
        public static string getQualityIcon(int quality)
        {
            return "Quality_Icon_" + quality;
        }

        /// <summary>
        /// The star of a hero card: "Star_Awaken" for an awakened hero, "Star_CanAwaken" for a hero
        /// that can awaken but has not, "Star_Normal" for a hero that cannot awaken.
        /// </summary>
        public static string GetStarImage(bool canAwaken, bool awake)
        {
            if (!canAwaken)
            {
                return "Star_Normal";
            }

            return awake ? "Star_Awaken" : "Star_CanAwaken";
        }

        #endregion

        #region Items

        /// <summary>
        /// How many of the item the player holds, over every stack of it in the bag.
        /// </summary>
        public static int GetItemNumber(int itemId)
        {
            int count = 0;
            List<ItemData> items = GameEntry.Data.User.Items;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Id == itemId)
                {
                    count += items[i].Count;
                }
            }

            return count;
        }

        #endregion

        #region Chapters and stages

        /// <summary>
        /// The furthest chapter the player can enter on the world map: chapters are numbered from
        /// 1 and open one after another, so this walks them until the first one that is not open
        /// (by progress or level). Null when not even chapter 1 is open.
        /// </summary>
        public static ChapterModel GetNewestChapter()
        {
            ChapterModel newest = null;
            for (int id = 1; ; id++)
            {
                ChapterModel chapter = GameEntry.Model.getModel<ChapterModel>("Chapter", id);
                if (chapter == null || !CheckChapterOpen(id, true))
                {
                    break;
                }

                newest = chapter;
            }

            return newest;
        }

        /// <summary>
        /// The level a chapter opens at, from its UnlockLevel cell: a level, or "normal|hard" for
        /// a chapter whose hard mode opens later; hard reads the second value when there is one.
        /// 0 when the chapter has no row or no level.
        /// </summary>
        public static int GetChapterOpenLevel(int chapterId, bool hard = false)
        {
            ChapterModel chapter = GameEntry.Model.getModel<ChapterModel>("Chapter", chapterId);
            if (chapter == null || string.IsNullOrEmpty(chapter.getUnlockLevel()))
            {
                return 0;
            }

            string[] levels = chapter.getUnlockLevel().Split('|');
            string level = (hard && levels.Length > 1) ? levels[1] : levels[0];
            int result;
            if (!int.TryParse(level.Trim(), out result))
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Whether the chapter is open: its first stage is open, and with checkLevel also the
        /// player has reached the chapter's level.
        /// </summary>
        public static bool CheckChapterOpen(int chapterId, bool checkLevel = false)
        {
            List<PhaseModel> phases = GetChapterPhases(chapterId);
            if (phases == null || phases.Count == 0)
            {
                return false;
            }

            if (checkLevel && GameEntry.Data.User.UserLevel < GetChapterOpenLevel(chapterId))
            {
                return false;
            }

            return CheckPhaseOpen(phases[0].getID());
        }

        /// <summary>
        /// Whether the player has cleared the chapter's normal line: every stage of it, or with
        /// allPhases false only its last stage.
        /// </summary>
        public static bool CheckChapterCleared(int chapterId, bool allPhases = true)
        {
            List<PhaseModel> phases = GetChapterPhases(chapterId);
            if (phases == null || phases.Count == 0)
            {
                return false;
            }

            if (!allPhases)
            {
                return CheckPhaseCleared(phases[phases.Count - 1].getID());
            }

            for (int i = 0; i < phases.Count; i++)
            {
                if (!CheckPhaseCleared(phases[i].getID()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Whether the stage is open: the player has cleared it already, or has cleared every
        /// stage in its FrontPhase cell (ids separated by ';' or '|'; empty, 0 or -1 for none).
        /// </summary>
        public static bool CheckPhaseOpen(int phaseId)
        {
            PhaseModel phase = GameEntry.Model.getModel<PhaseModel>("Phase", phaseId);
            if (phase == null)
            {
                return false;
            }

            if (CheckPhaseCleared(phaseId))
            {
                return true;
            }

            string frontPhase = phase.getFrontPhase();
            if (string.IsNullOrEmpty(frontPhase))
            {
                return true;
            }

            string[] frontIds = frontPhase.Split(';', '|');
            for (int i = 0; i < frontIds.Length; i++)
            {
                int frontId;
                if (int.TryParse(frontIds[i].Trim(), out frontId) && frontId > 0 && !CheckPhaseCleared(frontId))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The title of a chapter's stage, as the team screens show it: the chapter's nickname and
        /// the stage's name, for example "D_Chapter_Nick_1 - D_Phase_Name_101". A missing row
        /// leaves its part out.
        /// </summary>
        public static string getChapterPhaseTitle(int chapterId, int phaseId)
        {
            ChapterModel chapter = GameEntry.Model.getModel<ChapterModel>("Chapter", chapterId);
            PhaseModel phase = GameEntry.Model.getModel<PhaseModel>("Phase", phaseId);
            string chapterName = chapter == null ? string.Empty : GameEntry.Localization.GetString(chapter.getNickName());
            string phaseName = phase == null ? string.Empty : GameEntry.Localization.GetString(phase.getName());
            if (chapter == null || phase == null)
            {
                return chapterName + phaseName;
            }

            return chapterName + " - " + phaseName;
        }

        /// <summary>
        /// The story the main city's story NPC offers: the lowest "story" row with a behaviour
        /// tree that the player has not played yet (UserData.UserStory). Its Value is null when
        /// every story has been played.
        /// </summary>
        public static KeyValuePair<int, StoryModel> CheckUsefulStoryMeta()
        {
            Dictionary<int, StoryModel> stories = GameEntry.Model.getModels<StoryModel>("story");
            List<int> ids = new List<int>(stories.Keys);
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                StoryModel story = stories[ids[i]];
                if (story == null || string.IsNullOrEmpty(story.BehaviorTree))
                {
                    continue;
                }

                if (GameEntry.Data.User.UserStory.Contains(ids[i]))
                {
                    continue;
                }

                return new KeyValuePair<int, StoryModel>(ids[i], story);
            }

            return new KeyValuePair<int, StoryModel>(0, null);
        }

        /// <summary>
        /// The first group of the chapter's stages, or null when the chapter has no row.
        /// </summary>
        private static List<PhaseModel> GetChapterPhases(int chapterId)
        {
            ChapterModel chapter = GameEntry.Model.getModel<ChapterModel>("Chapter", chapterId);
            if (chapter == null)
            {
                return null;
            }

            List<List<PhaseModel>> groups = chapter.getPhase();
            return groups.Count > 0 ? groups[0] : null;
        }

        private static bool CheckPhaseCleared(int phaseId)
        {
            return GameEntry.Data.User.UserPhases.ContainsKey(phaseId);
        }

        #endregion

        #region Other players

        /// <summary>
        /// Asks the server ("player.view.infos") for the data of the chat's players whose level is
        /// unknown, so their rows can be filled when it arrives (GetPlayerInfosResponse).
        /// </summary>
        public static void getChatEmptyUserData(List<string> userIds)
        {
            if (userIds == null || userIds.Count == 0)
            {
                return;
            }

            CSViewPlayerInfo request = new CSViewPlayerInfo();
            request.userIds.AddRange(userIds);
            GameEntry.Network.Send("player.view.infos", request);
        }

        /// <summary>
        /// Asks the server ("player.view.info") for one player's data, to show in the player tips
        /// when it arrives (GetPlayerInfoResponse).
        /// </summary>
        public static void getPlayerInfoData(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            CSViewPlayerInfo request = new CSViewPlayerInfo();
            request.userIds.Add(userId);
            GameEntry.Network.Send("player.view.info", request);
        }

        #endregion
    }
}
