/*
 * Drives the world chapter map: it pans and zooms the map, opens chapter forms when a building or
 * chapter event is clicked, and reveals newly reached chapters by clearing their clouds. Awake
 * finds the building objects under the world scene's "Build" node, wires their click triggers and
 * subscribes to two events; OnDisable removes those subscriptions. On instance entry,
 * OpenLastChapter compares the newest chapter with per-user values kept in local data to pick a
 * reveal, a story dialog or the last challenge form. The AutoMoving flag, set while the map glides
 * to a chapter, blocks drags and clicks until the glide ends.
 */
using UnityEngine;
using GameFramework.Event;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class ChapterMap : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] m_ChapterList;
        [SerializeField]
        private GameObject[] m_ChapterFlagList;
        [SerializeField]
        private GameObject[] m_ChapterSelectEffect;

        UICamera uiCamera;
        /// <summary>
        /// Set in Awake, so it points at the most recently awakened map.
        /// </summary>
        private static ChapterMap _instance;
        public static ChapterMap instance { get { return _instance; } }

        // For Zoom
        Vector3 ZoomOutPos = new Vector3(0, 120, -106);
        Vector3 ZoomInPos = new Vector3(0, 70, -100);
        Vector3 ZoomOutRot = new Vector3(45, 0, 0);
        Vector3 ZoomInRot = new Vector3(25, 0, 0);

        [SetProperty("zoomValue")]
        [SerializeField]
        private float _zoomValue = 0;
        bool AutoMoving = false;

        void Awake()
        {
            // AddBuildingData must run before the loop below, because it replaces m_ChapterList
            // with the buildings found in the scene.
            _instance = this;
            AddBuildingData();

            EventDelegate destDel = new EventDelegate(OnBuildClick);
            for (int j = 0; j < m_ChapterList.Length; j++)
            {
                m_ChapterList[j].GetComponent<UIEventTrigger>().onClick.Add(destDel);
            }

            // uiCamera has to be assigned before zoomValue is set, since the zoomValue setter
            // moves this camera.
            this.uiCamera = transform.Find("WorldMapCamera").GetComponent<UICamera>();
            zoomValue = 0;

            GameEntry.Event.Subscribe(EventId.OnChapterClick, OnChapterClick);
            GameEntry.Event.Subscribe(EventId.ProcedureInstanceOnEnter, OpenLastChapter);
        }

        /// <summary>
        /// Builds a slot for each child of "Build", but fills a slot only when that child's name
        /// contains "Worldmap".
        /// </summary>
        private void AddBuildingData()
        {
            var worldScene = GameEntry.Entity.GetEntity(EntityIdManager.GetWorldSceneDec());
            var buildParent = worldScene.gameObject.transform.FindChild("Build").gameObject;
            int count = buildParent.transform.childCount;
            m_ChapterList = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                if (buildParent.transform.GetChild(i).gameObject.name.Contains("Worldmap"))
                {
                    m_ChapterList[i] = buildParent.transform.GetChild(i).gameObject;
                }
            }
        }

        void OpenLastChapter(object sender, GameEventArgs e)
        {
            bool chapterRevealed = false;
            bool storyShown = false;

            ChapterModel lastChapter = UIFunction.GetNewestChapter();
            string lastChapterKey = "newest.chapter_" + GameEntry.Data.User.UserId;
            // -1 when nothing is saved, so any newest chapter with an ID of 0 or more counts as
            // new.
            int saveChapterId = CommonUtils.GetLocalData(lastChapterKey, -1);

            ChapterModel c1 = GameEntry.Model.getModel<ChapterModel>("Chapter", 1);
            if (c1 != null)
            {
                // When the phase at [0][1] of chapter 1 is not open, the saved ID drops to 0 so
                // chapter 1 can be revealed again.
                if (!UIFunction.CheckPhaseOpen(c1.getPhase()[0][1].getID()))
                {
                    saveChapterId = 0;
                }
            }

            // Example: newest is 3 and saved is 2, so 3 is stored, the completion form opens, and
            // its callback shows clouds above 2 and opens cloud 3.
            if (lastChapter != null && lastChapter.getID() > saveChapterId)
            {
                GameEntry.Data.BattleData.LastChapterId = -1;
                CommonUtils.SetLocalData(lastChapterKey, lastChapter.getID());
                System.Action cb = () =>
                {
                    this.HideCloud(lastChapter.getID() - 1);
                    this.CloudOpen(lastChapter.getID());
                };

                // Chapter 1 has no completion form, so its reveal runs at once; other chapters
                // pass the reveal as the form's user data.
                if (lastChapter.getID() == 1)
                {
                    cb();
                }
                else
                {
                    GameEntry.UI.OpenUIForm(UIFormId.UIChapterComplete, "Assets/Main/Prefabs/UI/UI_ChapterComplete.prefab", "Default", cb);
                }

                chapterRevealed = true;
            }

            lastChapterKey = "chapter.clear.story_" + GameEntry.Data.User.UserId;
            int storyChapterId = CommonUtils.GetLocalData(lastChapterKey, 0);
            ChapterModel nextStoryChapter = GameEntry.Model.getModel<ChapterModel>("Chapter", storyChapterId + 1);
            // The story marker moves forward by at most one chapter per call, and only once that
            // next chapter is cleared.
            if (nextStoryChapter != null && UIFunction.CheckChapterCleared(storyChapterId + 1))
            {
                CommonUtils.SetLocalData(lastChapterKey, nextStoryChapter.getID());
                if (nextStoryChapter.getChapterStory() > 0)
                {
                    UIUtils.ShowStoryDialog(nextStoryChapter.getChapterStory(), StoryDialogCallBack);
                    storyShown = true;
                }
            }

            if (!chapterRevealed)
            {
                // With no chapter open yet, every chapter stays under its cloud.
                this.HideCloud(lastChapter == null ? 0 : lastChapter.getID());
                if (!storyShown)
                {
                    UIManager.OpenLastChanllegeChapterForm();
                }
            }
        }

        /// <summary>
        /// Opens the grading form after a story dialog, but only while the user's Marking is 0.
        /// </summary>
        void StoryDialogCallBack()
        {
            if (GameEntry.Data.User.Marking == 0)
            {
                UIManager.OpenGameGradingForm();
            }
        }

        /// <summary>
        /// Shows each cloud whose number is above index; the number is read from the second
        /// character of the child's name, so "03" gives 3.
        /// </summary>
        void HideCloud(int index)
        {
            GameObject clouds = GameObject.Find("Clouds");
            if (clouds != null)
            {
                for (int i = 0; i < clouds.transform.childCount; i++)
                {
                    int ci = int.Parse(clouds.transform.GetChild(i).gameObject.name.Substring(1, 1));
                    if (ci > index)
                    {
                        clouds.transform.GetChild(i).gameObject.SetActive(true);
                    }
                }
            }
        }

        void CloudOpen(int index)
        {
            // Glides to the chapter without opening its form; index counts from 1 while the array
            // counts from 0.
            StartCoroutine(MoveCameraToChapter(m_ChapterList[index - 1].transform, index, false));
            GameObject clouds = GameObject.Find("Clouds");
            if (clouds != null)
            {
                // Looks up the cloud by a zero prefix plus the index, so chapter 4 looks for "04".
                Transform cloud = clouds.transform.FindChild("0" + index.ToString());
                if (cloud != null)
                {
                    for (int i = 0, count = cloud.childCount; i < count; i++)
                    {
                        cloud.GetChild(i).gameObject.AddComponent<CloudDisappare>();
                    }
                }
            }
        }

        void OnDisable()
        {
            GameEntry.Event.Unsubscribe(EventId.OnChapterClick, OnChapterClick);
            GameEntry.Event.Unsubscribe(EventId.ProcedureInstanceOnEnter, OpenLastChapter);
        }

        /// <summary>
        /// Pans against the drag at 0.16 units per input unit, keeps y at 0 and clamps x to
        /// -100..180 and z to -190..90. Example: from the origin, delta (10, -5) gives (-1.6, 0,
        /// 0.8).
        /// </summary>
        public void MovePos(Vector2 delta)
        {
            if (AutoMoving) return;
            float x = transform.position.x - delta.x * 0.16f;
            float z = transform.position.z - delta.y * 0.16f;
            x = Mathf.Clamp(x, -100, 180);
            z = Mathf.Clamp(z, -190, 90);
            transform.position = new Vector3(x, 0, z);
        }

        public void SetZoom(float delta)
        {
            zoomValue += delta;
        }

        /// <summary>
        /// Clamped to 0..1, where 0 is fully zoomed out and 1 fully zoomed in. Example: 0.5 puts
        /// the camera at (0, 95, -103) with a 35 degree tilt.
        /// </summary>
        public float zoomValue
        {
            get
            {
                return _zoomValue;
            }
            set
            {
                _zoomValue = Mathf.Clamp01(value);
                this.uiCamera.transform.localPosition = Vector3.Lerp(ZoomOutPos, ZoomInPos, _zoomValue);
                this.uiCamera.transform.localEulerAngles = Vector3.Lerp(ZoomOutRot, ZoomInRot, _zoomValue);
            }
        }

        public void OnBuildClick()
        {
            if (AutoMoving) return;

            UIIntKey key = UIEventTrigger.current.GetComponent<UIIntKey>();
            // Key 100 opens the awakening team chapter form; every other key is treated as a
            // chapter index counted from 1.
            if (key.Key == 100)
            {
                UIManager.OpenTeamChapterForm(GameEnum.TeamChapterType.AwakenChapter);
            }
            else {
                ChapterOpen(key.Key);
            }
           
        }

        private void ChapterOpen(int chapterIndex,bool animat = true)
        {
            int openLevel = UIFunction.GetChapterOpenLevel(chapterIndex);
            // Locked when a positive required level is above the user's level or the chapter is
            // not open; the tip shows openLevel either way.
            if ((openLevel > 0 && GameEntry.Data.User.UserLevel < openLevel) || !UIFunction.CheckChapterOpen(chapterIndex))
            {
                UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_UI_Chapter_Unlock", openLevel.ToString()));
                return;
            }else if (animat) {
                StartCoroutine(MoveCameraToChapter(m_ChapterList[chapterIndex - 1].transform, chapterIndex));
            } else
            {
                PopChapterForm(chapterIndex);
            }

        }

        /// <summary>
        /// Moves this map object, not the camera, so that the target comes under the camera, over
        /// 0.3 seconds of frame time.
        /// </summary>
        IEnumerator MoveCameraToChapter(Transform target, int chapterIndex, bool isOpenUI = true)
        {
            AutoMoving = true;
            var begin = transform.position;
            var end = new Vector3(target.position.x, 0, target.position.z);
            float timeDel = 0;
            while (timeDel < 0.3f)
            {
                timeDel += Time.deltaTime;
                transform.position = Vector3.Lerp(begin, end, timeDel / 0.3f);
                yield return 0;
            }
            // Snaps to the end point, because the last lerp step can stop a little short or
            // overshoot.
            transform.position = end;
            AutoMoving = false;

          if (isOpenUI)
                PopChapterForm(chapterIndex);
        }

        void PopChapterForm(int chapterIndex)
        {
            // Opens nothing when a chapter or auto-challenge form is already open, so repeated
            // clicks do not stack forms.
            if (!GameEntry.UI.HasUIForm(UIFormId.UIChapter) && !GameEntry.UI.HasUIForm(UIFormId.UIAutoChallenge))
            {
                GameEntry.Data.BattleData.LastChapterId = chapterIndex;
               GameEntry.UI.OpenUIForm(UIFormId.UIChapter, "Assets/Main/Prefabs/UI/UI_Chapter.prefab", "Default", chapterIndex);
            }
        }

        private void ChapterFormClose(object sender, GameEventArgs e)
        {
        }

        private void OnChapterClick(object sender, GameEventArgs e)
        {
            // The event data must be a CommonEventArgs whose intData holds the chapter index.
            int chapterIndex = ((CommonEventArgs)e).intData;

            ChapterOpen(chapterIndex);
        }

        void OnEquipChapterOpen(object sender, GameEventArgs e)
        {
            CommonEventArgs args = (CommonEventArgs)e;
        }
    }
}
