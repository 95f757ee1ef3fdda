/*
 * Holds a level range, a class filter and an "only available" flag in a nested model, and tests
 * items against them. Start localizes the labels and subscribes the input fields and toggles, and
 * each handler updates the model and then calls FireOnFilterChangeEvent. The model is created only
 * by Initialize, so Initialize must run before any handler fires or IsItemValid is called.
 * IsItemValid checks the level, then the class, then availability, and rejects an item at the
 * first check it fails.
 */
using System;
using UnityEngine.UI;

public abstract class BaseThingFilterPanel<T> : BaseFilter<T>
{
    #region Properties

    [UnityEngine.SerializeField]
    protected Text LevelsLabel;

    [UnityEngine.SerializeField]
    protected InputField MinLevelInputField;

    [UnityEngine.SerializeField]
    protected InputField MaxLevelInputField;

    [UnityEngine.SerializeField]
    protected Toggle AllLevelsToggle;

    [UnityEngine.SerializeField]
    protected Toggle AllClassesToggle;

    [UnityEngine.SerializeField]
    protected Toggle ShowAvailableToggle;

    /// <summary>
    /// Created lazily in Initialize and kept across later Initialize calls. The handlers and
    /// IsItemValid dereference it without a null check.
    /// </summary>
    private ThingFilterModel _thingFilterModel;
    #endregion
    #region Unity methods
    protected void Start()
    {
        ResourceStrings.LocalizeText(LevelsLabel, "messages.shop.thing_filter.levels_label");
        ResourceStrings.LocalizeText(AllLevelsToggle.GetComponentInChildren<Text>(), "messages.shop.thing_filter.all_levels");
        ResourceStrings.LocalizeText(AllClassesToggle.GetComponentInChildren<Text>(), "messages.shop.thing_filter.all_classes");
        ResourceStrings.LocalizeText(ShowAvailableToggle.GetComponentInChildren<Text>(), "messages.shop.thing_filter.only_available");

        // The end-edit handlers pass needRefreshView false. The setters switch it on themselves
        // when they reject or replace the typed value.
        MinLevelInputField.onEndEdit.AddListener(value => { SetMinLevel(value, needFireEvent:true, needRefreshView:false); });
        MaxLevelInputField.onEndEdit.AddListener(value => { SetMaxLevel(value, needFireEvent:true, needRefreshView:false); });

        AllLevelsToggle.onValueChanged.AddListener(
            (b) =>
                {
                    // Ticking "all levels" turns the level filter off and locks the fields at 0
                    // and 25, but it leaves the model's MinLevel and MaxLevel untouched, so
                    // unticking writes them back into the fields.
                    if (b)
                    {
                        _thingFilterModel.NeedUseLevelFilter = false;
                        MinLevelInputField.text = "0";
                        MaxLevelInputField.text = "25";
                        MinLevelInputField.interactable = false;
                        MaxLevelInputField.interactable = false;
                    }
                    else
                    {
                        _thingFilterModel.NeedUseLevelFilter = true;
                        MinLevelInputField.text = _thingFilterModel.MinLevel.ToString();
                        MaxLevelInputField.text = _thingFilterModel.MaxLevel.ToString();
                        MinLevelInputField.interactable = true;
                        MaxLevelInputField.interactable = true;
                    }

                    FireOnFilterChangeEvent();
                }
            );

        AllClassesToggle.onValueChanged.AddListener(
            (b) =>
                {
                    if (b)
                    {
                        // Mask 0 means IsItemValid skips the class check. SetClassFilter rebuilds
                        // the mask from the class stored by SetUserClass.
                        _thingFilterModel.ClearClassFilter();
                    }
                    else
                    {
                        _thingFilterModel.SetClassFilter();
                    }
                    FireOnFilterChangeEvent();
                }
            );

        ShowAvailableToggle.onValueChanged.AddListener(
            (b) =>
            {
                _thingFilterModel.AvailableOnly = b;
                FireOnFilterChangeEvent();
            }
            );

    }
    #endregion

    /// <summary>
    /// A parsed value is accepted only if it is at least MinLevel. For example, with MinLevel 5,
    /// typing "3" leaves MaxLevel unchanged and rewrites the field with it. Non-numeric or empty
    /// text throws FormatException, which resets MaxLevel to UserConst.MAX_USER_LEVEL.
    /// </summary>
    private void SetMaxLevel(string value, bool needFireEvent, bool needRefreshView)
    {
        try
        {
            int tmpMaxLevel = Int32.Parse(value);
            if (tmpMaxLevel >= _thingFilterModel.MinLevel)
            {
                _thingFilterModel.MaxLevel = tmpMaxLevel;
            }
            else
            {
                needRefreshView = true;
            }
        }
        catch (FormatException)
        {
            _thingFilterModel.MaxLevel = UserConst.MAX_USER_LEVEL;
            needRefreshView = true;
        }

        if (needRefreshView)
        {
            MaxLevelInputField.text = _thingFilterModel.MaxLevel.ToString();
        }

        if (needFireEvent)
        {
            FireOnFilterChangeEvent();
        }
    }

    /// <summary>
    /// Mirrors SetMaxLevel. A value is accepted only if it is at most MaxLevel, and non-numeric or
    /// empty text resets MinLevel to 0.
    /// </summary>
    private void SetMinLevel(string value, bool needFireEvent, bool needRefreshView)
    {
        try
        {
            int tmpMinLevel = Int32.Parse(value);
            if (tmpMinLevel <= _thingFilterModel.MaxLevel)
            {
                _thingFilterModel.MinLevel = tmpMinLevel;
            }
            else
            {
                needRefreshView = true;
            }
        }
        catch (FormatException)
        {
            _thingFilterModel.MinLevel = 0;
            needRefreshView = true;
        }

        if (needRefreshView)
        {
            MinLevelInputField.text = _thingFilterModel.MinLevel.ToString();
        }

        if (needFireEvent)
        {
            FireOnFilterChangeEvent();
                
        }
    }

    #region Methods
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The fields are written before the model exists, so no model state is read here. Setting the
    /// toggle fires its onValueChanged only if the value actually changes and Start has already
    /// subscribed; in that case a filter change event is raised.
    /// </summary>
    public void Initialize(int minLevel, int maxLevel, ERPGClass rpgClass)
    {
        MinLevelInputField.text = minLevel.ToString();
        MaxLevelInputField.text = maxLevel.ToString();

        if (_thingFilterModel == null)
        {
            _thingFilterModel = new ThingFilterModel();
        }

        _thingFilterModel.MinLevel = minLevel;
        _thingFilterModel.MaxLevel = maxLevel;
        // Stores the class and immediately turns the class filter on for it.
        _thingFilterModel.SetUserClass(rpgClass);
        _thingFilterModel.AvailableOnly = true;
        ShowAvailableToggle.isOn = true;
    }
    #endregion

    #region Protected methods
    /// <summary>
    /// An item with no Level always passes the level check, and an item with no PreferableClassMask
    /// passes the class check. For example, with model Mask 4, an item mask of 6 gives 6 &amp; 4 =
    /// 4 and passes, while 3 gives 3 &amp; 4 = 0 and is rejected. With AvailableOnly set, any
    /// nonzero CanUse rejects the item.
    /// </summary>
    protected bool IsItemValid(IThingFilterItem item)
    {
        if (_thingFilterModel.NeedUseLevelFilter)
        {
            if (item.Level != null)
            {
                if (item.Level.GetValueOrDefault() < _thingFilterModel.MinLevel || item.Level.GetValueOrDefault() > _thingFilterModel.MaxLevel)
                {
                    return false;    
                }
            }
        }

        if (item.PreferableClassMask != null && _thingFilterModel.Mask > 0)
        {
            if ((item.PreferableClassMask.GetValueOrDefault() & _thingFilterModel.Mask) == 0)
            {
                return false;
            }
        }

        if (_thingFilterModel.AvailableOnly && item.CanUse != 0)
        {
            return false;
        }

        return true;
    }
    #endregion

    #region Nested classes

    protected class ThingFilterModel
    {
        /// <summary>
        /// The model starts with no class mask, availability not required and the level filter on.
        /// </summary>
        public ThingFilterModel()
        {
            Mask = 0;
            AvailableOnly = false;
            NeedUseLevelFilter = true;
        }

        public void SetClassFilter()
        {
            // Subtraction binds tighter than the shift, so this is 1 << (class - 1). For example,
            // a class value of 3 gives a mask of 4.
            Mask = 1 << (byte)_currentRpgClass - 1;
        }

        private ERPGClass _currentRpgClass;

        public void SetUserClass(ERPGClass rpgClass)
        {
            _currentRpgClass = rpgClass;
            SetClassFilter();
        }
        
        public void ClearClassFilter()
        {
            Mask = 0;
        }

        public Int32 MinLevel { get; set; }
        public Int32 MaxLevel { get; set; }
        public Boolean AvailableOnly { get; set; }
        public Int32 Mask { get; private set; }
        public Boolean NeedUseLevelFilter { get; set; }
    }

    #endregion
}
