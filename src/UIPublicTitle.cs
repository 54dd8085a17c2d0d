/*
 * Loads a shared title-bar prefab asynchronously when this object wakes, attaches the instance as
 * a child named "TitleBar" and configures it from this component's inspector fields. Awake only
 * starts the request. The success callback then copies the eight currency flags and eight
 * add-button flags into two parallel arrays, resolves the title text and calls init on the bar's
 * publicTittleBar component. SetTitle can be called before or after the load finishes: early text
 * is kept in _titleVal and used in place of the localized mTitleName, and later text is forwarded
 * straight to the bar.
 */
using GameFramework;
using UnityGameFramework.Runtime;
using UnityEngine;

/// <summary>
///  公共的title bar。
/// </summary>
public class UIPublicTitle : MonoBehaviour
{
    public enum backGroundType
    {
        none,
        fullBackGround,
        rightBackGround
    }

    /// <summary>
    /// Null until the success callback runs, and stays null if loading fails; SetTitle checks for
    /// this.
    /// </summary>
    Zalvevex.RPG.GameClient.publicTittleBar m_titleBar;
    public bool ShowCloseButton;
    public string mTitleName = "";
    /// <summary>
    /// Set by SetTitle; when still null or empty at load time it is filled by localizing
    /// mTitleName.
    /// </summary>
    private string _titleVal;
    public backGroundType ShowBackgroundType = backGroundType.fullBackGround;
    public bool Gold = true; //金币
    public bool Diamond = true; //钻石
    public bool Energy = true; //体力
    public bool PvpToken = false; //竞技场
    public bool Summon1 = false; //召唤石1
    public bool Summon2 = false; //召唤石2
    public bool Summon3 = false; //召唤石3
    public bool summon4 = false; //召唤石4

    public bool GoldShowAddbutton = true;
    public bool DiamondShowAddbutton = true;
    public bool EnergyShowAddbutton = true;
    public bool PvpTokenShowAddbutton = false;
    public bool Summon1ShowAddbutton = false;
    public bool Summon2ShowAddbutton = false;
    public bool Summon3ShowAddbutton = false;
    public bool summon4ShowAddbutton = false;//召唤石4

    
    /// <summary>
    /// Both arrays use the same fixed order: gold, diamond, energy, PvP token, then summon stones 1
    /// to 4, so index i in each refers to the same currency when they are passed to init.
    /// </summary>
    bool[] m_CurrencyList = new bool[8];
    bool[] m_AddButtonList = new bool[8];
    public EventDelegate onCloseClick;

    public bool OpenMainUI;

    void Awake()
    {
        GameFramework.Resource.InstantiateAssetSuccessCallback success = new GameFramework.Resource.InstantiateAssetSuccessCallback(InstantiateUIFormSuccessCallback);
        GameFramework.Resource.InstantiateAssetFailureCallback fail = new GameFramework.Resource.InstantiateAssetFailureCallback(InstantiateUIFormFailureCallback);
        // Only the success and failure slots are filled; the other two callback slots are passed
        // as null.
        GameFramework.Resource.InstantiateAssetCallbacks callbacks = new GameFramework.Resource.InstantiateAssetCallbacks(success, fail, null, null);
        Zalvevex.RPG.GameClient.GameEntry.Resource.InstantiateAsset("Assets/Main/Prefabs/UI/publictitle.prefab", callbacks);
    }
    
    void InstantiateUIFormSuccessCallback(string uiFormAssetName, object uiFormInstance, float duration, object userData)
    {
        // The flags are read here, when loading completes, so changes made to the public fields
        // after Awake but before this callback still take effect.
        m_CurrencyList[0] = Gold;
        m_CurrencyList[1] = Diamond;
        m_CurrencyList[2] = Energy;
        m_CurrencyList[3] = PvpToken;
        m_CurrencyList[4] = Summon1;
        m_CurrencyList[5] = Summon2;
        m_CurrencyList[6] = Summon3;
        m_CurrencyList[7] = summon4;
        
        m_AddButtonList[0] = GoldShowAddbutton;
        m_AddButtonList[1] = DiamondShowAddbutton;
        m_AddButtonList[2] = EnergyShowAddbutton;
        m_AddButtonList[3] = PvpTokenShowAddbutton;
        m_AddButtonList[4] = Summon1ShowAddbutton;
        m_AddButtonList[5] = Summon2ShowAddbutton;
        m_AddButtonList[6] = Summon3ShowAddbutton;
        m_AddButtonList[7] = summon4ShowAddbutton;

            GameObject childUIForm = uiFormInstance as GameObject;
        childUIForm.name = "TitleBar";
        // Parenting first and then resetting scale and position puts the bar at this object's
        // origin at unit scale.
        childUIForm.transform.parent = this.transform;
        childUIForm.transform.localScale = Vector3.one;
        childUIForm.transform.localPosition = Vector3.zero;
        m_titleBar = childUIForm.GetComponent<Zalvevex.RPG.GameClient.publicTittleBar>();
        // A title supplied through SetTitle before loading takes priority over the localized
        // mTitleName key.
        if (string.IsNullOrEmpty(_titleVal))
        {
            _titleVal = Zalvevex.RPG.GameClient.GameEntry.Localization.GetString(mTitleName);
        }
        m_titleBar.init(ShowCloseButton, _titleVal, ShowBackgroundType, m_CurrencyList, onCloseClick, OpenMainUI,m_AddButtonList);
    }

    /// <summary>
    /// Stores the text so a bar that loads later starts with it, and updates the bar immediately if
    /// it already exists.
    /// </summary>
    public void SetTitle(string text)
    {
        _titleVal = text;
        if (m_titleBar != null)
        {
            m_titleBar.SetTitle(text);
        }
    }

    /// <summary>
    /// Only logs; no bar is attached, and later SetTitle calls just store the text.
    /// </summary>
    void InstantiateUIFormFailureCallback(string uiFormAssetName, GameFramework.Resource.LoadResourceStatus status, string errorMessage, object userData)
    {
        Log.Error("public Title bar load Error.");
    }

}
