/*
 * Lays sub-menu buttons out on concentric arcs around the BaseStateButton on the same object.
 * OpenMenu builds the buttons and then toggles SubButtonRoot off and on, and CloseMenu destroys
 * them. Rows fill from the innermost arc outward, each one centred on RotateAngleInDegrees and
 * spanning up to SectorAngleInDegrees. The created buttons are collected, sorted and then paired
 * with views by index. Subclasses finish each pairing through InitializeSubMenuButtonWithView.
 */
using System.Collections.Generic;
using UnityEngine;

public class SectorSelector : MonoBehaviour
{
    public float Radius;
    public int SectorAngleInDegrees = 160;
    public int RotateAngleInDegrees = 90;
    public float Spacing = 10;

    public GameObject SubMenuButtonPrefab;
    public Transform SubButtonRoot;

    private BaseStateButton _baseStateButton;

    private readonly List<SubMenuButton> _currentButtonsList = new List<SubMenuButton>();

    public void Start()
    {
        _baseStateButton = GetComponent<BaseStateButton>();
    }

    public BuildSubButtonsList BuildSubButtonsList { get; set; }

    public IList<SubButtonView> PreparedSubButtonViewList { get; set; }

    public void OpenMenu()
    {
        CreateSubButtons();
        Unity3DHelper.SetActive(SubButtonRoot, false);
        Unity3DHelper.SetActive(SubButtonRoot, true);
    }

    public void CloseMenu()
    {
        DestroySubButtons();
    }

    private void CreateSubButtons()
    {
        _currentButtonsList.Clear();

        // A prepared list takes precedence. The delegate runs only when that list is null, and
        // invoking it throws if it is null too.
        var viewList = PreparedSubButtonViewList ?? BuildSubButtonsList();

        if (viewList == null)
        {
            return;
        }

        var buttonRadius = _baseStateButton.GetImageRadius();


        var restButtonCount = viewList.Count;

        // The first arc clears Radius plus one sub-button diameter and Spacing. Each later row
        // adds another diameter plus Spacing.
        var currentRadius = Radius + buttonRadius * 2 + Spacing;
        var rowNumber = 0;

        // A small arc may fit no buttons. Its row is then empty and the next, wider arc takes
        // them.
        while (restButtonCount > 0)
        {
            restButtonCount = CreateSubButtonsRow(SubMenuButtonPrefab, rowNumber, currentRadius, restButtonCount, buttonRadius);
            currentRadius += (buttonRadius * 2 + Spacing);
            rowNumber++;

        }

        // The sort uses SubMenuButton's own ordering, so view i goes to the i-th button in that
        // order, not in creation order.
        _currentButtonsList.Sort();

        var count = viewList.Count;

        for (var i = 1; i <= count; i++)
        {
            var subMenuButton = _currentButtonsList[i - 1];
            var view = viewList[i - 1];
            subMenuButton.View = view;
            InitializeSubMenuButtonWithView(subMenuButton, view);
        }
    }

    protected virtual void InitializeSubMenuButtonWithView(SubMenuButton subMenuButton, SubButtonView view)
    {
    }

    protected virtual RectTransform CreateSubButton(GameObject prefab, float x, float y, int row, float angleInRadians, float subButtonRadius)
    {

        var temp = Instantiate(prefab) as GameObject;
        var subButton = (RectTransform) temp.GetComponent<SubMenuButton>().transform;

        subButton.SetParent(SubButtonRoot, false);

        var sizeDelta = subButton.sizeDelta;
        sizeDelta.x = subButtonRadius * 2;
        sizeDelta.y = subButtonRadius * 2;

        subButton.sizeDelta = sizeDelta;

        subButton.localPosition = new Vector3(x, y, 0);

        var subMenuButton = subButton.GetComponent<SubMenuButton>();

        subMenuButton.RowInMenu = row;

        _currentButtonsList.Add(subButton.GetComponent<SubMenuButton>());

        return subButton;
    }

    private int CreateSubButtonsRow(GameObject prefab, int row, float rowRadius, int restButtonCount, float menuSubButtonRadius)
    {
        // Arc length of the sector at this radius. For example, radius 100 and 160 degrees give
        // about 279.
        var angleRowLength = Mathf.PI * rowRadius * SectorAngleInDegrees / 180;

        // Angle at the centre subtended by a chord as long as the sub-button radius, from the law
        // of cosines with both other sides equal to rowRadius.
        var subButtonAngleInRadians = Mathf.Acos(1 - Mathf.Pow(menuSubButtonRadius, 2) / (2 * Mathf.Pow(rowRadius, 2)));

        // Twice that angle times the radius is the arc one button diameter takes, and Spacing is
        // added as the gap.
        var subButtonLineLength = 2 * rowRadius * subButtonAngleInRadians + Spacing;

        // Counts the whole buttons that fit on the arc, capped at the number still to place.
        var buttonCount = Mathf.Min(Mathf.FloorToInt(angleRowLength / subButtonLineLength), restButtonCount);

        // Converts the per-button arc step back to degrees.
        var newTemp = subButtonLineLength * 180 / (Mathf.PI * rowRadius);

        // An even count straddles the centre line at offsets of +step/2, -step/2, +3step/2,
        // -3step/2 and so on. A count of zero also lands here and places nothing.
        if (buttonCount % 2 == 0)
        {
            var j = 1;
            for (var i = 1; i <= buttonCount; i++)
            {
                float rotateAngle;
                if (i % 2 == 0)
                {
                    rotateAngle = RotateAngleInDegrees - (newTemp * j) / 2;
                    j += 2;
                }
                else
                {
                    rotateAngle = RotateAngleInDegrees + (newTemp * j) / 2;
                }
                var ang = rotateAngle * Mathf.PI / 180;
                var x = rowRadius * Mathf.Cos(ang);
                var y = rowRadius * Mathf.Sin(ang);
                CreateSubButton(prefab, x, y, row, ang, menuSubButtonRadius);
            }
        }
        else
        {
            // An odd count puts one button on the centre line, then alternates +step, -step,
            // +2step, -2step and so on.
            var ang = RotateAngleInDegrees * Mathf.PI / 180;
            var x = rowRadius * Mathf.Cos(ang);
            var y = rowRadius * Mathf.Sin(ang);
            CreateSubButton(prefab, x, y, row, ang, menuSubButtonRadius);
            var j = 1;
            for (var i = 1; i <= buttonCount - 1; i++)
            {
                float rotateAngle;
                if (i % 2 == 0)
                {
                    rotateAngle = RotateAngleInDegrees - (newTemp * j);
                    j++;
                }
                else
                {
                    rotateAngle = RotateAngleInDegrees + (newTemp * j);
                }
                var a = rotateAngle * Mathf.PI / 180;
                x = rowRadius * Mathf.Cos(a);
                y = rowRadius * Mathf.Sin(a);
                CreateSubButton(prefab, x, y, row, a, menuSubButtonRadius);
            }
        }

        return restButtonCount - buttonCount;
    }

    /// <summary>
    /// Destroys the buttons and empties the list, so the next OpenMenu starts from scratch.
    /// </summary>
    private void DestroySubButtons()
    {
        foreach (var member in _currentButtonsList)
        {
            Destroy(member.gameObject);
        }

        _currentButtonsList.Clear();
    }
}
