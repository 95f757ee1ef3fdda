/*
 * Attaches a DayProgressItem to each of the first five children of DayContainer and highlights the
 * one that matches CurrentDay.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Контроллер, отображающий дни ежедневного бонуса.
/// </summary>
public class DayProgressPanel : MonoBehaviour
{
    #region Private properties

    private DayProgressItem _day1, _day2, _day3, _day4, _day5;
    private int _currentDay;

    #endregion //Private properties

    #region Properties

    /// <summary>
    /// Текущий день
    /// </summary>
    public int CurrentDay
    {
        get
        {
            return _currentDay;
        }
        set
        {
            _currentDay = value;
            // Only values 1 to 5 select an item; other values are stored but change nothing.
            // Earlier selections are not cleared, so setting 2 and then 3 leaves both items
            // selected.
            switch(_currentDay)
            {
                case 1:
                    _day1.Selected = true;
                    break;
                case 2:
                    _day2.Selected = true;
                    break;
                case 3:
                    _day3.Selected = true;
                    break;
                case 4:
                    _day4.Selected = true;
                    break;
                case 5:
                    _day5.Selected = true;
                    break;
            }
        }
    }

    #endregion //Properties

    #region Private methods

    protected void Awake()
    {
        // DayContainer needs at least five children; children past the fifth get no item.
        Transform container = this.transform.Find("DayContainer");
        _day1 = container.GetChild(0).gameObject.AddComponent<DayProgressItem>();
        _day2 = container.GetChild(1).gameObject.AddComponent<DayProgressItem>();
        _day3 = container.GetChild(2).gameObject.AddComponent<DayProgressItem>();
        _day4 = container.GetChild(3).gameObject.AddComponent<DayProgressItem>();
        _day5 = container.GetChild(4).gameObject.AddComponent<DayProgressItem>();
    }
    #endregion //Private methods
}
