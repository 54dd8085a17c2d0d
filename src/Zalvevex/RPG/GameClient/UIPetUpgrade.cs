/*
 * Shows a form where the player feeds unequipped equipment to the leader pet as experience, with a
 * live preview of the level it would reach. OnOpen subscribes to the entity-shown and
 * upgrade-response events, creates the render texture for the model camera, registers equipment
 * icons for this form, applies the default sort and requests the pet model; OnClose undoes these
 * steps. Changing the sort or the equipment slot rebuilds _equipDataList and clears the selection.
 * Item clicks toggle ids in currentSelectedList, which the recycled scroll items read through
 * delegates. UpdateOffsetLabel recomputes the preview after each toggle, and the upgrade button
 * sends the selected ids, with onPetUpgradeResponse refreshing the list and showing a stat popup.
 */
using System;
using System.Collections.Generic;
using GameFramework.Event;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient

{
    public class UIPetUpgrade : NGUIForm
    {
        /// <summary>
        /// Member names matter: OnRankChange parses the clicked button's GameObject name into this
        /// enum, so each rank button must be named exactly like one member.
        /// </summary>
        private enum RankType
        {
            SortByLevelDesc,
            SortByLevelAsc,
            SortByStarDesc,
            SortByStarAsc,
            SortByPosition,
            SortByType,
        }

        /// <summary>
        /// Values 1 to 6 are compared with the equipment model's Parts in PositionSortedData and
        /// parsed from position trigger names; RefreshPosition reads PosArray[value - 1].
        /// </summary>
        private enum PosType
        {
            Pos6 = 6,
            Pos5 = 5,
            Pos4 = 4,
            Pos3 = 3,
            Pos2 = 2,
            Pos1 = 1,
            
        }

        public UIWidget ItemListContainer;
        public UIScrollViewRecycle scrollViewRecycle;
        
        public UIButton RankBtn;
        public Transform PosSelectBar;
        public Transform PosNonius;
        /// <summary>
        /// Each trigger's GameObject name must be an integer, because OnChosePosFunc parses it into
        /// PosType.
        /// </summary>
        public UIEventTrigger[] PosArray;
        public GameObject RankSelectPanel;
        public UILabel RankTitle;
        public Transform RankSelectPic;
        public UIButton Rank_LevelDescBtn;
        public UIButton Rank_LevelAscBtn;
        public UIButton Rank_StarDescBtn;
        public UIButton Rank_StarAscBtn;
        public UIButton Rank_PosBtn;
        public UIButton Rank_TypeBtn;

        /// <summary>
        /// Created in OnOpen and destroyed in OnClose, so each opening has its own texture.
        /// </summary>
        private RenderTexture modelCameraTexture;
        public UITexture ModelTexture;
        public Camera ModelCamera;
        public UILabel PetName;
        public UILabel OldLevel;
        public UILabel NewLevel;
        public UISlider ExpProgressBar;
        public UILabel ExpProgressLabel;
        public UIButton UpgradeBtn;
        public EquipUpgradeTips EquipTips;

        public GameObject LevelupTips;
        public UIEventTrigger CloseEvent;
        public UILabel TipsOldLevel;
        public UILabel TipsNewLevel;
        public UILabel TipsOldAtkValue;
        public UILabel TipsNewAtkValue;
        public UILabel TipsOldLifeValue;
        public UILabel TipsNewLifeValue;
        public UILabel TipsOldDefValue;
        public UILabel TipsNewDefValue;
        public UILabel TipsOldSpeedValue;
        public UILabel TipsNewSpeedValue;
        private RankType currentRankType;
        /// <summary>
        /// The rows shown in the scroll view; scroll items read entries by index through
        /// GetEquipDataByIndex.
        /// </summary>
        private List<EquipData> _equipDataList;
        
        /// <summary>
        /// Ids of the selected equipment, handed out by reference through GetSelectedListDelegate.
        /// It is cleared on every list rebuild, so a selection never refers to items that the new
        /// filter hides.
        /// </summary>
        private List<string> currentSelectedList = new List<string>();

        /// <summary>
        /// Only used by the position sort; reset to Pos1 whenever the sort changes, but kept
        /// between openings.
        /// </summary>
        private PosType currentPosType = PosType.Pos1;

        /// <summary>
        /// Leader pet level recorded when an upgrade request is sent; ShowLevelUpTips compares the
        /// post-response level with it.
        /// </summary>
        private int cacheOldLevel = 0;
        
        /// <summary>
        /// Level the selection previews, reset to the current pet level by ResetProgressBar and set
        /// by UpdateOffsetLabel. EquipItemClick refuses new selections once this or the live level
        /// reaches the cap.
        /// </summary>
        private int calculateFromLevel;
        public UIPetUpgrade()
        {
           
        }
        protected override internal void OnOpen(object userData)
        {
            base.OnOpen(userData);
            
            UIUtils.HideSceneCamera();

            // Subscribing before RefreshModel requests the entity puts the handler in place before
            // the show-success event for the pet can be raised.
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess,onShowEntitySuccess);
            GameEntry.Event.Subscribe(EventId.PetUpgradeResponse, onPetUpgradeResponse);
            currentSelectedList.Clear();

            // Hooked up before RefreshBagData sets the item count, so the recycled items get their
            // delegates.
            scrollViewRecycle.onItemInstantiate = OnItemInstantiate;
            
            // The model camera renders into this 512x512 texture with a 16-bit depth buffer, and
            // ModelTexture displays it at the same size.
            modelCameraTexture = new RenderTexture(512, 512, 16, RenderTextureFormat.ARGB32);
            modelCameraTexture.name = "ModelCameraTexture";
            ModelTexture.mainTexture = modelCameraTexture;
            ModelCamera.targetTexture = modelCameraTexture;
            ModelTexture.width = 512;
            ModelTexture.height = 512;
            
            List<EquipData> equips = GameEntry.Data.User.Equips;
            // Registers the icon of every owned equipment piece, equipped or not, for form 1077
            // and then builds the atlas once; pieces with no EquipmentModel are skipped.
            for (int i = 0; i < equips.Count; i++)
            {
                EquipmentModel em = GameEntry.Model.getModel<EquipmentModel>("Equipment",equips[i].Tid);
                if (em == null)
                {
                    continue;
                }
                GameEntry.UI.AddAtlasIcon(1077, em.Icon);
            }
            GameEntry.UI.makeAtlas(1077);
            
            // Every opening starts with the level-descending sort.
            currentRankType = RankType.SortByLevelDesc;
            RefreshRank(currentRankType);

            RefreshBagData();

            RefreshModel();
        }


        protected override internal void OnClose(object userData)
        {
            base.OnClose(userData);
            currentSelectedList.Clear();
            RemoveOldModel();
            // OnOpen makes a new render texture at each opening, so this one is destroyed here.
            Destroy(modelCameraTexture);
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, onShowEntitySuccess);
            GameEntry.Event.Unsubscribe(EventId.PetUpgradeResponse, onPetUpgradeResponse);
        }

        /// <summary>
        /// All six rank buttons share one delegate, and OnRankChange tells them apart by
        /// UIButton.current.name; the position triggers likewise share ChosePosEvt.
        /// </summary>
        private void Awake()
        {
            RankBtn.onClick.Add(new EventDelegate(OnRankBtn));
            
            RankSelectPanel.transform.Find("RankSelectClose").GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(OnRankSelectClose));
            EventDelegate EDOnClickSelect = new EventDelegate(OnRankChange);
            Rank_LevelDescBtn.onClick.Add(EDOnClickSelect);
            
            Rank_LevelDescBtn.transform.Find("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_Pet_Rune_Order_1");
            Rank_LevelAscBtn.onClick.Add(EDOnClickSelect);
            
            Rank_LevelAscBtn.transform.Find("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_Pet_Rune_Order_2");
            Rank_StarDescBtn.onClick.Add(EDOnClickSelect);
            
            Rank_StarDescBtn.transform.Find("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_Pet_Rune_Order_3");
            Rank_StarAscBtn.onClick.Add(EDOnClickSelect);
           
            Rank_StarAscBtn.transform.Find("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_Pet_Rune_Order_4");
            Rank_PosBtn.onClick.Add(EDOnClickSelect);
            
            Rank_PosBtn.transform.Find("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_Pet_Rune_Order_5");
            Rank_TypeBtn.onClick.Add(EDOnClickSelect);
            
            Rank_TypeBtn.transform.Find("name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_Pet_Rune_Order_6");

            EventDelegate ChosePosEvt = new EventDelegate(OnChosePosFunc);
            for (int i = 0; i < PosArray.Length; i++)
            {
                PosArray[i].onClick.Add(ChosePosEvt);
            }
            UpgradeBtn.onClick.Add(new EventDelegate(OnUpgradeBtn));

            // Closes the equipment tips so the form starts without them.
            EquipTips.OnExitClick();
            // The four stat captions in the level-up popup are localized once here; the popup
            // stays hidden until ShowLevelUpTips.
            LevelupTips.transform.Find("CloseEvent/Value1/name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Common_ATK");
            LevelupTips.transform.Find("CloseEvent/Value2/name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Common_HP");
            LevelupTips.transform.Find("CloseEvent/Value3/name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Common_DEF");
            LevelupTips.transform.Find("CloseEvent/Value4/name").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Common_SPE");
            LevelupTips.SetActive(false);
            CloseEvent.onClick.Add(new EventDelegate(() =>
            {
                LevelupTips.SetActive(false);
            }));
        }

        

        /// <summary>
        /// Releases the pet model, closes this form (id 1077) and opens the pet form in its Pet
        /// state.
        /// </summary>
        public void OnBackBtn()
        {
            RemoveOldModel();
            GameEntry.UI.CloseUIForm(1077, "Default",true);
            GameEntry.UI.OpenUIForm(1066, "Assets/Main/Prefabs/UI/UI_LordPet.prefab", "Default", UILordPet.PanelState.Pet);         
        }
        
  
        /// <summary>
        /// Does nothing but log when no equipment is selected. Otherwise it records the current
        /// level for ShowLevelUpTips and sends the pet id with all selected equipment ids. AddPetal
        /// here is paired with ReducePetal in onPetUpgradeResponse.
        /// </summary>
        void OnUpgradeBtn()
        {
            if (currentSelectedList.Count==0)
            {
                Debug.LogError("sha ye mei xuan");
                return;
            }

            cacheOldLevel = GameEntry.Data.User.getUserLeaderPet().level;
            CSPetAddExp req = new CSPetAddExp();
            req.petId = GameEntry.Data.User.getUserLeaderPet().id;
            req.equipIds.AddRange(currentSelectedList);
            GameEntry.Network.Send("pet.add.exp", req);
            SunFlowerPage.instance.AddPetal();
        }

        /// <summary>
        /// Removes any shown model first. A new one is requested only when function "1036" is on
        /// and the first leader has a pet; otherwise the view stays empty. The prefab path comes
        /// from PetModel.Model: a value M gives "Assets/Main/Prefabs/Characters/M_show.prefab".
        /// </summary>
        private void RefreshModel()
        {
            RemoveOldModel();

            string petModel = string.Empty;
            if (GameEntry.FunctionOn.FunOn("1036") && GameEntry.Data.User.Leaders[0].Pet != null)
            {
                int id = GameEntry.Data.User.getUserLeaderPet().tid;
                PetDataModel petData=GameEntry.Model.getModel<PetDataModel>("petdata",id);
                PetModel pet = GameEntry.Model.getModel<PetModel>("petmod",petData.Group);
                petModel = pet.Model;
            }
            else
            {
                return;
            }
            string modelName = "Assets/Main/Prefabs/Characters/" + petModel + "_show.prefab";
            
            // Uses the fixed UI pet entity id, which onShowEntitySuccess and RemoveOldModel both
            // check.
            GameEntry.Entity.ShowEntity<Empty>(EntityIdManager.GetUIPetEntityID(),  modelName,"Default",Vector3.one*100);
        }
        
        

        /// <summary>
        /// Moves the highlight under the current sort's button, then opens the sort panel and
        /// closes the equipment tips.
        /// </summary>
        private void OnRankBtn()
        {
            Transform pos = null;
            switch (currentRankType)
            {
                case RankType.SortByLevelDesc:
                    pos = Rank_LevelDescBtn.transform;
                    break;
                case RankType.SortByLevelAsc:
                    pos = Rank_LevelAscBtn.transform;
                    break;
                case RankType.SortByStarDesc:
                    pos = Rank_StarDescBtn.transform;
                    break;
                case RankType.SortByStarAsc:
                    pos = Rank_StarAscBtn.transform;
                    break;
                case RankType.SortByPosition:
                    pos = Rank_PosBtn.transform;
                    break;
                case RankType.SortByType:
                    pos = Rank_TypeBtn.transform;
                    break;
                default:
                    GameFramework.Log.Error("Bug~~");
                    return;
            }
            RankSelectPic.localPosition = pos.localPosition;
            RankSelectPanel.SetActive(true);
            EquipTips.OnExitClick();
        }

        private void OnRankSelectClose()
        {
            RankSelectPanel.SetActive(false);
        }
        
        /// <summary>
        /// The panel closes on any pick, and choosing the current sort changes nothing else. A new
        /// sort resets the slot to Pos1, and RefreshRank runs before RefreshBagData so the slot bar
        /// and marker are updated before PositionSortedData reads currentPosType.
        /// </summary>
        private void OnRankChange()
        {
            OnRankSelectClose();
            //相同排序不处理
            if (UIButton.current.name == currentRankType.ToString())
                return;
            
            currentRankType = (RankType) Enum.Parse(typeof(RankType), UIButton.current.name);
            currentPosType = PosType.Pos1;
            RefreshRank(currentRankType);
            RefreshBagData();
            EquipTips.OnExitClick();
        }

        /// <summary>
        /// The slot bar is shown only for the position sort, and the list's top anchor moves from
        /// -6 to -60 to make room for it. The title label follows the sort, and the position sort
        /// also moves the slot marker.
        /// </summary>
        private void RefreshRank(RankType rankType)
        {
            PosSelectBar.gameObject.SetActive(rankType==RankType.SortByPosition);
            if (PosSelectBar.gameObject.activeSelf)
                ItemListContainer.topAnchor.absolute = -60;
            else
                ItemListContainer.topAnchor.absolute = -6;
            
            switch (rankType)
            {
                case RankType.SortByLevelDesc:
                    RankTitle.text = GameEntry.Localization.GetString("D_Pet_Rune_Order_1");
                    break;
                case RankType.SortByLevelAsc:
                    RankTitle.text = GameEntry.Localization.GetString("D_Pet_Rune_Order_2");
                    break;
                case RankType.SortByStarDesc:
                    RankTitle.text = GameEntry.Localization.GetString("D_Pet_Rune_Order_3");
                    break;
                case RankType.SortByStarAsc:
                    RankTitle.text = GameEntry.Localization.GetString("D_Pet_Rune_Order_4");
                    break;
                case RankType.SortByPosition:
                    RankTitle.text = GameEntry.Localization.GetString("D_Pet_Rune_Order_5");
                    RefreshPosition(currentPosType);
                    break;
                case RankType.SortByType:
                    RankTitle.text = GameEntry.Localization.GetString("D_Pet_Rune_Order_6");
                    break;
                default:
                    RankTitle.text = string.Empty;
                    GameFramework.Log.Error("Bug !!!");
                    break;
            }
        }

        /// <summary>
        /// Order matters here. The list is replaced before RefreshItemGrid reads its count, and the
        /// selection is cleared and the preview reset before ResetScrollView redraws the items, so
        /// no row appears selected.
        /// </summary>
        private void RefreshBagData()
        {
            
            switch (currentRankType)
            {
                case RankType.SortByLevelDesc:
                    _equipDataList = LevelSortedDescData();
                    break;
                case RankType.SortByLevelAsc:
                    _equipDataList = LevelSortedAscData();
                    break;
                case RankType.SortByStarDesc:
                    _equipDataList = StarSortedDescData();
                    break;
                case RankType.SortByStarAsc:
                    _equipDataList = StarSortedAscData();
                    break;
                case RankType.SortByPosition:
                    _equipDataList = PositionSortedData();
                    break;
                case RankType.SortByType:
                    _equipDataList = TypeSortedData();
                    break;
                default:
                    GameFramework.Log.Error("bug !");
                    _equipDataList.Clear();
                    break;              
            }

            currentSelectedList.Clear();
            ResetProgressBar();

            RefreshItemGrid();
            ResetScrollView();
        }

        /// <summary>
        /// Tapping the current slot is ignored. For example, a trigger named "3" sets Pos3, moves
        /// the marker to PosArray[2] and rebuilds the list with slot-3 equipment.
        /// </summary>
        private void OnChosePosFunc()
        {
            if (UIEventTrigger.current.name == ((int)currentPosType).ToString())
                return;

            int posIndex=int.Parse(UIEventTrigger.current.name);
            currentPosType = (PosType) posIndex;
            RefreshPosition(currentPosType);
            RefreshBagData();
            EquipTips.OnExitClick();
        }
        
        /// <summary>
        /// Only the x coordinate changes, which lines the marker up under the chosen trigger.
        /// </summary>
        private void RefreshPosition(PosType posIndex)
        {
            PosNonius.transform.SetLocalPositionX(PosArray[(int) posIndex-1].transform.localPosition.x);
            
        }

        /// <summary>
        /// The recycled view provides this many rows.
        /// </summary>
        private void RefreshItemGrid()
        {
            scrollViewRecycle.itemCount = _equipDataList.Count;
        }

        #region Sort

        /// <summary>
        /// Each builder keeps only unequipped pieces (HeroId "0") from the user's equipment and
        /// sorts them with the matching SortTools comparer; only PositionSortedData also filters by
        /// slot.
        /// </summary>
        private List<EquipData> LevelSortedDescData()
        {
            List<EquipData> sortedEquipsDatas = new List<EquipData>();
            for (int i = 0; i < GameEntry.Data.User.Equips.Count; i++)
            {
                if (GameEntry.Data.User.Equips[i].HeroId=="0")
                {
                    sortedEquipsDatas.Add(GameEntry.Data.User.Equips[i]);
                }
            }
            sortedEquipsDatas.Sort(SortTools.CompareEquipDataByLevelDesc);
            return sortedEquipsDatas;
        }
        
        private List<EquipData> LevelSortedAscData()
        {
            List<EquipData> sortedEquipsDatas = new List<EquipData>();
            for (int i = 0; i < GameEntry.Data.User.Equips.Count; i++)
            {
                if (GameEntry.Data.User.Equips[i].HeroId=="0")
                {
                    sortedEquipsDatas.Add(GameEntry.Data.User.Equips[i]);
                }
            }
            sortedEquipsDatas.Sort(SortTools.CompareEquipDataByLevelAsc);
            return sortedEquipsDatas;
        }

        private List<EquipData> StarSortedDescData()
        {
            List<EquipData> sortedEquipsDatas = new List<EquipData>();
            for (int i = 0; i < GameEntry.Data.User.Equips.Count; i++)
            {
                if (GameEntry.Data.User.Equips[i].HeroId == "0")
                {
                    sortedEquipsDatas.Add(GameEntry.Data.User.Equips[i]);
                }
            }
            sortedEquipsDatas.Sort(SortTools.CompareEquipDataByStarDesc);
            return sortedEquipsDatas;
        }
        
        private List<EquipData> StarSortedAscData()
        {
            List<EquipData> sortedEquipsDatas = new List<EquipData>();
            for (int i = 0; i < GameEntry.Data.User.Equips.Count; i++)
            {
                if (GameEntry.Data.User.Equips[i].HeroId=="0")
                {
                    sortedEquipsDatas.Add(GameEntry.Data.User.Equips[i]);
                }
            }
            sortedEquipsDatas.Sort(SortTools.CompareEquipDataByStarAsc);
            return sortedEquipsDatas;
        }

        private List<EquipData> PositionSortedData()
        {
            List<EquipData> sortedEquipsDatas = null;
            // For example, Pos2 keeps only pieces whose equipment model has Parts equal to 2.
            int pos = (int) currentPosType;
            sortedEquipsDatas = new List<EquipData>();
            int count = GameEntry.Data.User.Equips.Count;
            for (int i = 0; i < count; i++)
            {
                if (GameEntry.Data.User.Equips[i].getEquipModel().Parts == pos && GameEntry.Data.User.Equips[i].HeroId == "0")
                {
                    sortedEquipsDatas.Add(GameEntry.Data.User.Equips[i]);
                }
            }
            
            sortedEquipsDatas.Sort(SortTools.CompareEquipDataByPosition);
            return sortedEquipsDatas;
        }
        
        private List<EquipData> TypeSortedData()
        {
            List<EquipData> sortedEquipsDatas = new List<EquipData>();

            for (int i = 0; i < GameEntry.Data.User.Equips.Count; i++)
            {
                if (GameEntry.Data.User.Equips[i].HeroId=="0")
                {
                    sortedEquipsDatas.Add(GameEntry.Data.User.Equips[i]);
                }
            }
            
            sortedEquipsDatas.Sort(SortTools.CompareEquipDataByType);
            return sortedEquipsDatas;
        }
        #endregion
        
        #region GridView
        /// <summary>
        /// Each recycled item gets three callbacks: the row data by index, the shared selection
        /// list and the click handler. Items therefore keep no copy of the data.
        /// </summary>
        private void OnItemInstantiate(UIScrollViewItemBase item)
        {
            PetUpgradeScrollViewItem equipItem = (PetUpgradeScrollViewItem) item;
            equipItem.SetDelegate(GetEquipDataByIndex, GetSelectedListDelegate, EquipItemClick);
        }

        private void ResetScrollView()
        {
            scrollViewRecycle.scrollView.ResetPosition();
            scrollViewRecycle.UpdateItemsData();
        }

        /// <summary>
        /// The index must lie in [0, _equipDataList.Count).
        /// </summary>
        private EquipData GetEquipDataByIndex(int index)
        {
            return _equipDataList[index];
        }
        
        private List<string> GetSelectedListDelegate()
        {
            return currentSelectedList;
        }
        
        /// <summary>
        /// Toggles one item's selection. The level cap is parsed from Para2 of System row 58. A new
        /// selection is refused once the previewed level or the live pet level has reached the cap,
        /// while deselection is always allowed. Selecting opens EquipTips for the item with no
        /// buttons; deselecting closes them. Either way, the preview is recomputed afterwards.
        /// </summary>
        private void EquipItemClick(int index, EquipItem equipItem)
        {
            int curSelectedIndex = currentSelectedList.IndexOf(equipItem.equipId);
            int maxLevel = int.Parse(GameEntry.Model.getModel<SystemModel>("System", 58).getPara2());
            if (curSelectedIndex == -1)
            {
                if (calculateFromLevel>=maxLevel || GameEntry.Data.User.getUserLeaderPet().level>=maxLevel)
                {
                    Debug.LogError("manle");
                    return;
                }
            }
            
            
            
            if (curSelectedIndex!=-1)
            {
                //DeselectItem
                equipItem.SelectObj.SetActive(false);
                currentSelectedList.RemoveAt(curSelectedIndex);
                EquipTips.OnExitClick();
            }
            else
            {
               //SelectItem
                equipItem.SelectObj.SetActive(true);
                currentSelectedList.Add(equipItem.equipId);
                EquipMessageData messageData = new EquipMessageData();
                messageData.Message = equipItem.getEquipData().Id;
                messageData.HeroData = null;
                messageData.BtnCount = 0;
                messageData.LeftButtonCallBack = null;
                messageData.RightButtonCallBack = null;
                EquipTips.Init(messageData);
                
                EquipTips.gameObject.SetActive(true);
            }
            UpdateOffsetLabel();
        }

        /// <summary>
        /// Shows the live level as both old and new. At the cap the bar is full and the label
        /// empty; otherwise the bar shows exp against the Exp of the pet's PetData row, such as
        /// 30/100 giving 0.3.
        /// </summary>
        private void ResetProgressBar()
        {
            
            
            int level = GameEntry.Data.User.getUserLeaderPet().level;
            OldLevel.text = level.ToString();
            NewLevel.text = level.ToString();

            PetDataModel petDataModel = GameEntry.Model.getModel<PetDataModel>("PetData",GameEntry.Data.User.getUserLeaderPet().tid);
            int maxLevel = int.Parse(GameEntry.Model.getModel<SystemModel>("System", 58).getPara2());
            if(level >= maxLevel)
            {
                ExpProgressBar.value = 1;
                ExpProgressLabel.text = string.Empty;
            }
            else
            {
                ExpProgressBar.value = (1.0f * GameEntry.Data.User.getUserLeaderPet().exp) / petDataModel.Exp;
                ExpProgressLabel.text = GameEntry.Data.User.getUserLeaderPet().exp + "/" + petDataModel.Exp;
            }

            PetModel dragonInfo = GameEntry.Model.getModel<PetModel>("PetMod",petDataModel.Group);
            PetName.text = GameEntry.Localization.GetString(dragonInfo.Name);

            // With nothing selected, the preview level equals the live level.
            calculateFromLevel = level;
            
            
        }

        /// <summary>
        /// Sums the experience from each selected piece: the EquipLevel row at equipment level +
        /// 1000 holds a '|'-separated EnhanceEXP list, and the entry at Star - 1 is used. For
        /// example, level 3, star 2 and "10|20|40" in row 1003 add 20.
        /// </summary>
        private void UpdateOffsetLabel()
        {
            int enterOffset = 0;
            for (int i = 0; i < currentSelectedList.Count; i++)
            {
                EquipData equipData = GameEntry.Data.User.getEquipById(currentSelectedList[i]);
                EquipLevelModel equipLevelModel = GameEntry.Model.getModel<EquipLevelModel>("EquipLevel", equipData.Level + 1000);
                enterOffset += Convert.ToInt32(equipLevelModel.EnhanceEXP.Split('|')[equipData.Star - 1]);
            }
            
            PetDataModel oldData = GameEntry.Model.getModel<PetDataModel>("PetData",GameEntry.Data.User.getUserLeaderPet().tid);
            int group = oldData.Group;
            int maxLevel = int.Parse(GameEntry.Model.getModel<SystemModel>("System", 58).getPara2());
            int resultLevel = GameEntry.Data.User.getUserLeaderPet().level;
            int resultExp = GameEntry.Data.User.getUserLeaderPet().exp;
            // Walks the levels using the PetData row at group + level. For example, at level 5
            // with 30 exp, a row needing 100 and an offset of 150: 30 + 150 >= 100, so the level
            // becomes 6, the offset becomes 150 - 70 = 80 and exp goes to 0. If the next row needs
            // 120, 80 < 120, so the result is level 6 with 80/120. The loop also stops at a
            // missing row.
            while (enterOffset > 0)
            {
                 PetDataModel petData = GameEntry.Model.getModel<PetDataModel>("PetData",group + resultLevel);
                    
                if (petData == null)
                {
                    Debug.LogError("PetData.csv without " + (group  + resultLevel));
                    break;
                }
                if (resultExp + enterOffset >= petData.Exp)
                {
                    resultLevel += 1;
                    // Only the amount that fills the current level is used up; the remainder
                    // carries into the next level.
                    enterOffset -= petData.Exp - resultExp;
                    resultExp = 0;
                }
                else
                {
                    resultExp += enterOffset;
                    enterOffset = 0;
                    break;
                }

                // At the cap, any remaining offset is dropped and the bar shows as full below.
                if(resultLevel>=maxLevel)
                    break;
            }

            OldLevel.text = GameEntry.Data.User.getUserLeaderPet().level.ToString();
            NewLevel.text = resultLevel.ToString();
            calculateFromLevel = resultLevel;
            // The row for the resulting level gives the denominator of the preview bar.
            PetDataModel resultData = GameEntry.Model.getModel<PetDataModel>("PetData",group  + resultLevel);

            if(resultLevel >= maxLevel)
            {
                ExpProgressBar.value = 1;
                ExpProgressLabel.text = string.Empty;
            }
            else
            {
                ExpProgressBar.value = (1.0f * resultExp) / resultData.Exp;
                ExpProgressLabel.text = resultExp + "/" + resultData.Exp;
            }
        }
        #endregion
        
        #region Time

        
        /// <summary>
        /// Ignores entities other than the UI pet. It stores the entity's parent for RemoveOldModel
        /// and deactivates the entity while moving it under ModelCamera with a fixed offset, scale
        /// and rotation. It then puts all children on layer 11, reactivates the entity and sets
        /// "_enable_shadow" to 0 on each skinned mesh. Reading Renderer.material creates a
        /// per-renderer material instance, so the change affects only this model.
        /// </summary>
        private void onShowEntitySuccess(object sender, GameEventArgs e)
        {
            
            ShowEntitySuccessEventArgs ne = e as ShowEntitySuccessEventArgs;
            if (ne.Entity.Id != EntityIdManager.GetUIPetEntityID())
            {
                return;
            }
            
            EntityParent = ne.Entity.transform.parent;
            ne.Entity.gameObject.SetActive(false);
            ne.Entity.transform.parent = ModelCamera.transform;
            ne.Entity.transform.localPosition = new Vector3(0, -1.0f, 4);
            ne.Entity.transform.localScale = Vector3.one;
            ne.Entity.transform.localEulerAngles = new Vector3(0, -160, 0);
            NGUITools.SetChildLayer(ne.Entity.transform, 11);
            ne.Entity.gameObject.SetActive(true);
        
            //custom show
            SkinnedMeshRenderer[] renderers = ne.Entity.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].material.SetInt("_enable_shadow", 0);
            }
        }
        
        /// <summary>
        /// The pet entity's parent before it was moved under ModelCamera; RemoveOldModel restores
        /// it before hiding the entity.
        /// </summary>
        Transform EntityParent;
        #endregion

        /// <summary>
        /// Does nothing when no UI pet entity exists. Otherwise it puts the entity back under its
        /// original parent and hides it.
        /// </summary>
        private void RemoveOldModel()
        {
            if (GameEntry.Entity.HasEntity(EntityIdManager.GetUIPetEntityID()))
            {
                UnityGameFramework.Runtime.Entity petEntity = GameEntry.Entity.GetEntity(EntityIdManager.GetUIPetEntityID());
                petEntity.transform.parent = EntityParent;
                GameEntry.Entity.HideEntity(EntityIdManager.GetUIPetEntityID());
            }
        }
        
        /// <summary>
        /// Ends the AddPetal started in OnUpgradeBtn, rebuilds the list from the updated user data,
        /// resets the preview and then checks for a level change.
        /// </summary>
        private void onPetUpgradeResponse(object sender, GameEventArgs e)
        {
            SunFlowerPage.instance.ReducePetal();
            currentSelectedList.Clear();
            RefreshBagData();
            ShowLevelUpTips();
        }
        /// <summary>
        /// Shows nothing when the level has not changed. New stats come from the PetData row for
        /// the pet's current tid, and old stats from row group + cacheOldLevel, the same key scheme
        /// UpdateOffsetLabel uses. Rates are shown as percentages, so 0.15 becomes "15%", while
        /// Speed is shown as is.
        /// </summary>
        void ShowLevelUpTips()
        {
            int level = GameEntry.Data.User.getUserLeaderPet().level;
            if (level==cacheOldLevel)
            {
                return;
            }
            
            TipsOldLevel.text = cacheOldLevel.ToString();
            TipsNewLevel.text = level.ToString();
            
            PetDataModel petData = GameEntry.Model.getModel<PetDataModel>("petdata",GameEntry.Data.User.getUserLeaderPet().tid);
            TipsNewAtkValue.text = petData.AtkRate*100+"%";
            TipsNewLifeValue.text = petData.HPRate*100+"%";
            TipsNewSpeedValue.text = petData.Speed.ToString();
            TipsNewDefValue.text = petData.DefRate*100+"%";
            
            PetDataModel oldData = GameEntry.Model.getModel<PetDataModel>("petdata",petData.Group+cacheOldLevel);
            TipsOldAtkValue.text = oldData.AtkRate*100+"%";
            TipsOldLifeValue.text = oldData.HPRate*100+"%";
            TipsOldSpeedValue.text = oldData.Speed.ToString();
            TipsOldDefValue.text = oldData.DefRate*100+"%";

            LevelupTips.gameObject.SetActive(true);

        }
    }
}
