/*
 * Shows one recruit target: the hero's default-skin icon, a progress bar of collected against
 * needed count, a ready-or-not badge and a selection marker. OnInit looks up the child widgets by
 * path once. SetDelegate supplies the row lookup and the current-selection query. SetData resolves
 * the hero through three model tables before drawing.
 */
using Zalvevex.RPG.GameClient;
using GameFramework;
using UnityEngine;

public class RecruitScrollViewItem : UIScrollViewItemBase
{
    public delegate int GetCurrentSelectedHeroId();

    /// <summary>
    /// Row data; count and needCount feed the label, the bar and the badges.
    /// </summary>
    public class RecruitData
    {
        public int heroId;

        public int itemId;

        public int count;

        public int needCount;
    }

    GetDataByIndex<RecruitData> getRecruitDataByIndex;
    GetCurrentSelectedHeroId getCurrentSelectedHeroId;


    IconSpriteBase icon;
    UIProgressBar progressBar;
    UILabel countLabel;
    GameObject selectedPic;
    GameObject enoughPic;
    GameObject questionPic;

    public override void OnInit()
    {
        base.OnInit();
        // These paths must match the prefab's child names; otherwise Find returns null and the
        // GetComponent call on it throws.
        icon = transform.Find("headIcon").GetComponent<IconSpriteBase>();
        progressBar = transform.Find("progressBar").GetComponent<UIProgressBar>();
        countLabel = transform.Find("progressBar/countLabel").GetComponent<UILabel>();
        selectedPic = transform.Find("selectedPic").gameObject;
        enoughPic = transform.Find("enoughPic").gameObject;
        questionPic = transform.Find("questionPic").gameObject;
    }

    public void SetDelegate(GetDataByIndex<RecruitData> getRecruitDataByIndex, GetCurrentSelectedHeroId getCurrentSelectedHeroId)
    {
        this.getRecruitDataByIndex = getRecruitDataByIndex;
        this.getCurrentSelectedHeroId = getCurrentSelectedHeroId;
    }

    /// <summary>
    /// Each call appends another delegate, so calling it twice runs the handler twice per click.
    /// </summary>
    public void AddOnClickCallBack(EventDelegate delegateFunc)
    {
        this.gameObject.GetComponent<UIButton>().onClick.Add(delegateFunc);
    }

    public override void SetData(int index)
    {
        base.SetData(index);
        gameObject.name = index.ToString();

        if (getRecruitDataByIndex == null || getCurrentSelectedHeroId == null)
        {
            Log.Error("getRecruitDataByIndex or getCurrentSelectedHeroId is null");
            return;
        }

        RecruitData data = getRecruitDataByIndex(index);
        // The lookup is a chain: the hero id gives a HeroModel, its group gives the
        // HeroCommonModel, and that model's SkinDefault string is parsed into the Skin id.
        // int.Parse throws if SkinDefault is not numeric.
        HeroModel heroModel = GameEntry.Model.getModel<HeroModel>("Hero", data.heroId);
        HeroCommonModel heroCommonModel = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", heroModel.getGroup());
        SkinModel skinModel = GameEntry.Model.getModel<SkinModel>("Skin", int.Parse(heroCommonModel.SkinDefault));
        // If there is no skin row, the method stops after logging, and the widgets keep whatever
        // they last showed.
        if (skinModel == null)
        {
            Debug.LogError("Skin 表里没有 " + heroCommonModel.SkinDefault);
            return;
        }

        icon.setIconSpriteWithIconName(skinModel.Image, 1008, false);
        countLabel.text = data.count + "/" + data.needCount;
        // The 1f factor makes this a float division, so 3 of 5 gives 0.6 rather than the integer
        // 0.
        progressBar.value = (1f * data.count) / data.needCount;
        // Exactly one of enoughPic and questionPic is shown; a count equal to needCount counts as
        // enough.
        if (data.count >= data.needCount)
        {
            enoughPic.SetActive(true);
            questionPic.SetActive(false);
        }
        else
        {
            enoughPic.SetActive(false);
            questionPic.SetActive(true);
        }

        int currentSelectedHeroId = getCurrentSelectedHeroId();

        selectedPic.SetActive(data.heroId == currentSelectedHeroId);
    }
}
