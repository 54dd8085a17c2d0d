/*
 * Runs the hero summoning screen. It builds the summon buttons from the "|"-separated
 * "itemId;cost" entries of System config 15, sends a "hero.extract" request when one is pressed,
 * and plays a four-clip animator sequence meanwhile. OnUpdate drives that sequence through
 * m_CurrAniIndex: stage 0 loops A01, stage 1 waits on A02, stage 2 plays A03, and stage 3 plays
 * A04 and then returns to 0. The result appears only once both the animation is in stage 2 and
 * GashaponResponse has stored the hero id, whichever comes last. ShowGashaponMod fills the info
 * panel and requests the hero's show prefab, which onShowEntitySuccess then places under the
 * animator for click and drag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework.Event;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// 扭蛋池
    public class GashaponForm : NGUIForm
    {
        /// 模型
        private string GashaponHeroId = string.Empty;

        /// 扭蛋类型
        private int GashaponType;
        /// 英雄模型
        private UIEventTrigger ModelEventTrigger;
        private Animator m_Animator;
        private GameObject GashaponEffect;
        /// 当前动画
        private int m_CurrAniIndex;
        /// <summary>
        /// Animator state names indexed by m_CurrAniIndex: A01 for stage 0, A02 for 1, A03 for 2
        /// and A04 for 3.
        /// </summary>
        private List<string> m_AniList;
        /// 间隔
        private float m_TimeDelay;
        /// <summary>
        /// HeroCommon model of the current result. ShowGashaponMod sets it, PlayHeroVoice reads it,
        /// and OnGashaponClick clears it when a new summon starts.
        /// </summary>
        HeroCommonModel GashaponResult;
        /// <summary>
        /// True only between onShowEntitySuccess and the next RemoveOldModel. Click and drag on the
        /// model do nothing while it is false.
        /// </summary>
        private bool hasShowModel;
        private GameObject currentModel;

        [SerializeField]
        private GameObject[] m_GashaponTypes;
        [SerializeField]
        private GameObject[] m_GashaponButtons;
        [SerializeField]
        private GameObject m_GashaponResult;
        [SerializeField]
        private GameObject m_GashaponShow;
        [SerializeField]
        private GameObject m_GashaponEffect;
        [SerializeField]
        private GameObject m_ActiveShow;
        [SerializeField]
        private GameObject m_GashaponResultClose;
        [SerializeField]
        private GameObject m_GashaponArButton;


        protected internal override void OnOpen(object userData) {
            base.OnOpen(userData);
            // Para1 holds one "itemId;cost" entry per summon type. For example, "3001;1|3002;10"
            // shows two type entries named after items 3001 and 3002, and any further type objects
            // stay hidden.
            SystemModel model = GameEntry.Model.getModel<SystemModel>("System", 15);
            if (model != null) {
                string[] strs = model.getPara1().Split('|');
                for (int i = 0; i < m_GashaponTypes.Length; i++) {
                    m_GashaponTypes[i].SetActive((i < strs.Length));
                    if (i < strs.Length) {
                        ItemModel itemModel = GameEntry.Model.getModel<ItemModel>("Item", int.Parse(strs[i].Split(';')[0]));
                        if (itemModel != null) {
                            m_GashaponTypes[i].transform.FindChild("Name").GetComponent<UILabel>().text = GameEntry.Localization.GetString(itemModel.Name);
                        }
                        else {
                            // An entry whose item id has no Item model is hidden as well.
                            m_GashaponTypes[i].SetActive(false);
                        }
                    }
                }
            }

            m_GashaponResult.SetActive(false);
            m_GashaponShow.SetActive(true);

            GameEntry.Event.Subscribe(EventId.UpdatePlayerData, UpdateGashaponView);
            GameEntry.Event.Subscribe(EventId.GashaponResponse, GashaponResponse);
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, onShowEntitySuccess);
            GameEntry.Event.Subscribe(EventId.NetworkResponseError, GashaponFailed);
            GameEntry.Event.Subscribe(EventId.TutorialActionResponse, TutorialActionResponse);
            UpdateView();
            m_AniList = new List<string>();
            m_AniList.Add("A01");
            m_AniList.Add("A02");
            m_AniList.Add("A03");
            m_AniList.Add("A04");
            GameEntry.Event.Fire(EventId.UpdateTitleBar, new CommonEventArgs((int)EventId.UpdateTitleBar));
            // Stage and panels are reset on every open, so a reopened form starts from the A01
            // loop.
            m_CurrAniIndex = 0;
            m_GashaponResult.SetActive(false);
            m_GashaponShow.SetActive(true);
            m_ActiveShow.SetActive(true);
            // The animator and effect are scene objects found by name after a short wait. Until
            // then m_Animator is null and OnUpdate does nothing.
            StartCoroutine(InitAnimator());
            GameEntry.Tutorial.TutorialContinue("T_GashaponOpen");
        }

        private IEnumerator InitAnimator() {
            yield return new WaitForSeconds(0.2f);
            m_Animator = GameObject.Find("GashaponAnimator").GetComponent<Animator>();
            GashaponEffect = GameObject.Find("GashaponEffect").gameObject;
            // The effect's sound follows the "psk.music" setting, which defaults to on.
            GashaponEffect.GetComponent<AudioSource>().mute = !GameEntry.Setting.GetBool("psk.music", true);
            GashaponEffect.SetActive(false);
        }

        protected internal override void OnClose(object userData) {
            base.OnClose(userData);
            GameEntry.Event.Unsubscribe(EventId.UpdatePlayerData, UpdateGashaponView);
            GameEntry.Event.Unsubscribe(EventId.GashaponResponse, GashaponResponse);
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, onShowEntitySuccess);
            GameEntry.Event.Unsubscribe(EventId.NetworkResponseError, GashaponFailed);
            GameEntry.Event.Unsubscribe(EventId.TutorialActionResponse, TutorialActionResponse);
            RemoveOldModel();
        }

        protected internal override void OnUpdate(float elapseSeconds, float realElapseSeconds)
        {
            base.OnUpdate(elapseSeconds, realElapseSeconds);
            if (m_Animator == null) {
                return;
            }
            // Example: after a Play with a delay of 0.1 and frames of 0.016 s real time, seven
            // updates return here before the stage check runs.
            if (m_TimeDelay > 0) {
                m_TimeDelay = m_TimeDelay - realElapseSeconds;
                return;
            }

            // Stage 0 keeps A01 playing by restarting it whenever the animator is in another
            // state.
            if (m_CurrAniIndex == 0) {
                if (!CheckRunningCurrentAnime()) {
                    m_Animator.Play(m_AniList[m_CurrAniIndex]);
                }
            }
            else if (m_CurrAniIndex == 1) {
                // Stage 1 ends when the animator leaves A02, which moves it to the reveal stage.
                if (!CheckRunningCurrentAnime()) {
                    GashaponAnimeFinish();
                }
            }
            else if (m_CurrAniIndex == 2) {
                // Stage 2 keeps A03 playing while the result is on screen.
                if (!CheckRunningCurrentAnime()) {
                    m_Animator.Play(m_AniList[m_CurrAniIndex]);
                }
            }
            else if (m_CurrAniIndex == 3) {
                // Stage 3 waits for A04 to end, then returns to stage 0 with no delay.
                if (!CheckRunningCurrentAnime()) {
                    m_CurrAniIndex = 0;
                }
            }
        }

        /// <summary>
        /// Checks layer 0 only. It is true while the animator's current state is the clip of the
        /// current stage.
        /// </summary>
        private bool CheckRunningCurrentAnime() {
            return m_Animator.GetCurrentAnimatorStateInfo(0).IsName(m_AniList[m_CurrAniIndex]);
        }

        /// <summary>
        /// 扭蛋动画
        /// </summary>
        private void PlayGashaponAnime() {
            m_ActiveShow.SetActive(false);
            m_TimeDelay = 0.1f;
            m_Animator.Play(m_AniList[1]);
            m_CurrAniIndex = 1;
            // Disabling before enabling restarts the effect even if it was still active.
            GashaponEffect.SetActive(false);
            GashaponEffect.SetActive(true);
            // The extraction request goes out in the same step the animation starts, so the reply
            // can arrive before or after the animation ends.
            SureToGashapon(true);
            // Type 2 does not wait for A02 and moves straight to the reveal stage.
            if (GashaponType == 2)
            {
                GashaponAnimeFinish();
            }
        }

        /// <summary>
        /// 扭蛋动画完成
        /// </summary>
        private void GashaponAnimeFinish()
        {
            m_TimeDelay = 0.1f;
            m_CurrAniIndex = 2;
            // If the reply has not arrived yet, the hero id is still empty and GashaponResponse
            // shows the result when it comes.
            if (GashaponHeroId != string.Empty)
            {
                ShowGashaponMod();
            }
        }

        /// <summary>
        /// 获得HeroModel模型
        /// </summary>
        void Awake()
        {
            // Awake runs once per component, not once per open, so the model container's click and
            // drag handlers are added only once.
            ModelEventTrigger = m_GashaponResult.transform.FindChild("HeroInfo/ModelContainer").GetComponent<UIEventTrigger>();
            ModelEventTrigger.onClick.Add(new EventDelegate(OnClickModel));
            ModelEventTrigger.onDrag.Add(new EventDelegate(OnDragModel));
        }

        private void UpdateGashaponView(object sender, GameEventArgs e)
        {
            UpdateView();
        }

        /// 扭蛋返回成功
        private void GashaponResponse(object sender, GameEventArgs e)
        {
            GameEntry.Tutorial.TutorialContinue("T_GashaponSuccess");
            GashaponHeroId = ((CommonEventArgs)e).stringData;
            // Shows the result now only if the animation has already reached stage 2; otherwise
            // GashaponAnimeFinish shows it.
            if (m_CurrAniIndex == 2)
            {
                ShowGashaponMod();
            }
        }

        /// <summary>
        /// 展示Hero模型
        /// </summary>
        private void ShowGashaponMod() {
            m_ActiveShow.SetActive(true);
            m_GashaponEffect.SetActive(true);
            m_GashaponShow.SetActive(false);
            m_GashaponResult.SetActive(true);
            // The lookup chain runs from the owned hero by id, to its Hero model by Tid, to the
            // HeroCommon model by group, which supplies name, quality and voice.
            HeroData heroData = GameEntry.Data.User.getHeroById(GashaponHeroId);
            HeroModel heroModel = GameEntry.Model.getModel<HeroModel>("Hero", heroData.Tid);
            HeroCommonModel commonModel = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", heroModel.getGroup());
            GashaponResult = commonModel;
            m_GashaponResult.transform.FindChild("HeroInfo/Message/Name/Value").GetComponent<UILabel>().text = GameEntry.Localization.GetString(commonModel.Name);
            Transform star = m_GashaponResult.transform.FindChild("HeroInfo/Message/Star");
            for (int i = 0; i < star.childCount; i++)
            {
                // Star children are shown by index, so a 3-star hero with five star children shows
                // the first three.
                star.GetChild(i).gameObject.SetActive(i < heroData.Star);
            }
            m_GashaponResult.transform.FindChild("HeroInfo/Message/Quality").GetComponent<UISprite>().spriteName = UIFunction.getQualityIcon(commonModel.Quality);
            // GashaponType is 1-based: type 2 shows Icon2 and reads the second config entry below.
            for (int i = 1; i <= 3; ++i) {
                string path = "ButtonAgain/Cost/Icon" + i;
                m_GashaponResult.transform.FindChild(path).gameObject.SetActive(i == this.GashaponType);
            }
            SystemModel model = GameEntry.Model.getModel<SystemModel>("System", 15);
            string[] strs = model.getPara1().Split('|');
            var gashaponData = strs[this.GashaponType - 1].Split(';');
            var itemCount = UIFunction.GetItemNumber(int.Parse(gashaponData[0]));
            m_GashaponResult.transform.FindChild("ButtonAgain/Cost/Number").GetComponent<UILabel>().text = gashaponData[1];
            // The "again" button is enabled only when the held count of the cost item reaches the
            // cost. For example, 9 held against a cost of 10 disables it.
            m_GashaponResult.transform.FindChild("ButtonAgain").GetComponent<UIButton>().isEnabled = itemCount >= int.Parse(gashaponData[1]);

            // Any previous model is hidden before the new entity is requested under the same fixed
            // gashapon entity id.
            RemoveOldModel();
            SkinModel skinData = GameEntry.Model.getModel<SkinModel>("Skin", heroData.SkinId);
            var modelAssetName = "Assets/Main/Prefabs/Characters/" + skinData.Model + "_show.prefab"; 
            GameEntry.Entity.ShowEntity<Empty>(EntityIdManager.GetGashaponEntityId(), modelAssetName, "Default", Vector3.zero);
            // This event also reaches UpdateGashaponView, so the summon buttons are re-checked
            // against the new item counts.
            GameEntry.Event.Fire(EventId.UpdatePlayerData, new CommonEventArgs((int)EventId.UpdatePlayerData));
            GameEntry.Tutorial.TutorialContinue("T_GashaponResultShow");
        }
        private void RemoveOldModel() {
            // currentModel is cleared only when the entity exists, while hasShowModel is cleared
            // in every case.
            if (GameEntry.Entity.HasEntity(EntityIdManager.GetGashaponEntityId())) {
                currentModel = null;
                GameEntry.Entity.HideEntity(EntityIdManager.GetGashaponEntityId()); 
            }
            hasShowModel = false;
        }

        /// 关闭按钮事件
        public void CloseResultShow()
        {
            //移除模型
            RemoveOldModel();
            // Closing the result plays A04 in stage 3, after which OnUpdate goes back to the A01
            // loop.
            m_TimeDelay = 0.1f;
            m_GashaponResult.SetActive(false);
            m_GashaponShow.SetActive(true);
            m_Animator.Play(m_AniList[3]);
            m_CurrAniIndex = 3;
            GashaponEffect.SetActive(false);
        }

        private void UpdateView() {
            SystemModel model = GameEntry.Model.getModel<SystemModel>("System", 15);
            if (model != null) {
                string[] strs = model.getPara1().Split('|');
                bool canGashapon = false;
                // Each button within the configured entries shows its cost and is enabled when the
                // player holds at least that many of the cost item.
                for (int i = 0; i < m_GashaponButtons.Length; i++) {
                    if (i < strs.Length) {
                        string[] gashaponData = strs[i].Split(';');
                        int itemCount = UIFunction.GetItemNumber(int.Parse(gashaponData[0]));
                        int costCount = int.Parse(gashaponData[1]);
                        canGashapon = itemCount >= costCount;
                        m_GashaponButtons[i].transform.FindChild("Cost/Value").GetComponent<UILabel>().text = costCount.ToString();
                    }
                    m_GashaponButtons[i].GetComponent<UIButton>().isEnabled = canGashapon;
                }
            }
        }
        #region User Interface
        public void OnGashaponTypeClick(UIIntKey Key)
        {
            // The key is the 1-based summon type used by the request and by the cost lookup.
            GashaponType = Key.Key;
            OnGashaponClick();
        }

        public void OnGashaponClick()
        {
            GashaponResult = null;
            RemoveOldModel();
            PlayGashaponAnime();
            // Records on the gashapon procedure that a summon was started on this screen.
            GameEntry.Procedure.GetProcedure<ProcedureGashapon>().HasSummon = true;
        }

        private void SureToGashapon(bool result)
        {
            if (result)
            {
                // Cleared before sending, so the reveal stage waits for this reply instead of
                // showing the previous hero.
                GashaponHeroId = string.Empty;
                CSHeroExtract request = new CSHeroExtract();
                request.Type = GashaponType;
                GameEntry.Network.Send("hero.extract", request);
                // The result effect stays hidden until ShowGashaponMod turns it back on.
                m_GashaponEffect.SetActive(false);
            }
        }

        public void OnExitClick()
        {
            GameEntry.UI.CloseUIForm(UIFormId.GashaponForm, "Default", true);
            // Closing the form is followed by the ToMainScene event.
            GameEntry.Event.Fire(EventId.ToMainScene, new CommonEventArgs((int)EventId.ToMainScene));
        }

        void OnClickModel()
        {
            if (hasShowModel && currentModel != null)
            {
                // Plays "casual" at once and queues "idle" after it. A tap while "casual" is
                // playing is ignored, so the clip is not restarted.
                Animation animation = currentModel.GetComponentInChildren<Animation>();
                if (animation != null && !animation.IsPlaying("casual"))
                {
                    animation.PlayQueued("casual", QueueMode.PlayNow);
                    animation.PlayQueued("idle", QueueMode.CompleteOthers);
                }
            }
        }

        void OnDragModel()
        {
            if (hasShowModel)
            {
                // Rotates about the Y axis, opposite to this event's horizontal drag distance.
                currentModel.transform.Rotate(new Vector3(0, -UIEventTrigger.current.dragDelta.x, 0));
            }
        }

        /// 扭蛋出现异常
        private void GashaponFailed(object sender, GameEventArgs e)
        {
            var se = (CommonEventArgs)e;
            // Only failures of the "hero.extract" request are handled. They return the view to the
            // summon screen through CloseResultShow.
            if (se.stringData == "hero.extract")
            {
                m_ActiveShow.SetActive(true);
                CloseResultShow();
            }
        }

        /// 获取到Hero模型
        private void onShowEntitySuccess(object sender, GameEventArgs e) {
            var ne = (UnityGameFramework.Runtime.ShowEntitySuccessEventArgs)e;
            // Entities other than the gashapon model are ignored.
            if (ne.Entity.Id != EntityIdManager.GetGashaponEntityId()) {
                return;
            }

            hasShowModel = true;
            currentModel = ne.Entity.gameObject;
            // The model is parented to the animator's HeroPos with zeroed local position and
            // rotation and unit scale, so it follows the animated HeroPos.
            ne.Entity.transform.parent = m_Animator.transform.FindChild("GameObject/HeroPos");
            ne.Entity.transform.localPosition = new Vector3(0, 0, 0);
            ne.Entity.transform.localScale = Vector3.one;
            ne.Entity.transform.localEulerAngles = new Vector3(0, 0, 0);

            // Layer 11 is set on the entity and all its children.
            NGUITools.SetChildLayer(ne.Entity.transform, 11);

            // Shadow casting and receiving are turned off on every skinned mesh of the model.
            var meshRenderers = ne.Entity.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < meshRenderers.Length; ++i) {
                meshRenderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                meshRenderers[i].receiveShadows = false;
            }

            Animation animation = currentModel.GetComponentInChildren<Animation>();
            if (animation != null) {
                animation.Play("idle");
            }
            // The voice plays once the model has loaded. GashaponResult was set in ShowGashaponMod
            // before the entity was requested.
            PlayHeroVoice();
        }

        private void PlayHeroVoice()
        {
            // No sound plays when there is no result or its Voice is empty.
            if (GashaponResult != null && GashaponResult.Voice != string.Empty)
            {
                string assetPath = "Assets/Main/Sound/Hero/" + GashaponResult.Voice + ".wav";
                GameEntry.Sound.PlaySound(assetPath, "SoundEffect");
            }
        }

        /// 英雄召唤AR场景
        public void OnArHeroShow() {
            // Uses the last summoned hero's skin and opens the AR camera in free mode through the
            // ARCameraOpen event.
            HeroData heroData = GameEntry.Data.User.getHeroById(GashaponHeroId);
            ARCameraManager.cacheData = new ARCameraManager.ARCacheData(heroData.SkinId, ARCameraManager.ARMode.Free);
            GameEntry.Event.Fire(EventId.ARCameraOpen, new CommonEventArgs((int)EventId.ARCameraOpen));
        }

        public void OnPaymentBtnClick()
        {
            // Opens the shop only if no shop form is already open in the Window group.
            if (!GameEntry.UI.HasUIForm(UIFormId.GameShop, "Window"))
            {
                GameEntry.UI.OpenUIForm(UIFormId.GameShop, "Assets/Main/Prefabs/UI/UI_Shop/UI_shop.prefab", "Window");
            }
        }
        #endregion

        #region TutorialAction

        /// <summary>
        /// Tutorial steps drive the same handlers as the buttons. T_GashaponPress also sets the
        /// summon type from the step's Param, T_GashaponSure summons with the current type,
        /// T_GashaponConfirm closes the result and T_ToMainScene leaves the screen.
        /// </summary>
        private void TutorialActionResponse(object sender, GameEventArgs e) {
            var ne = (CommonEventArgs)e;
            TutorialModel model = ne.objectData as TutorialModel;
            if (model.Complete == "T_GashaponPress") {
                GashaponType = int.Parse(model.Param);
                OnGashaponClick();
            }
            else if (model.Complete == "T_GashaponSure") {
                OnGashaponClick();
            }
            else if (model.Complete == "T_GashaponConfirm") {
                CloseResultShow();
            }
            else if (model.Complete == "T_ToMainScene") {
                OnExitClick();
            }
        }
        #endregion
    }
}
