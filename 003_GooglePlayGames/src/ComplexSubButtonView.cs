/*
 * Groups several sub-button views under one icon. It passes rechargeProgress -1 and count 0 to the
 * base, so SubMenuButton treats it as clickable and shows no count label.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComplexSubButtonView :  SubButtonView
{
    private readonly IList<SubButtonView> _subButtons = new List<SubButtonView>();

    public ComplexSubButtonView(int id, Sprite image) : base(id, image, -1f, 0)
    {
    }

    public IList<SubButtonView> SubButtons
    {
        get { return _subButtons; }
    }

    public void Add(SubButtonView view)
    {
        _subButtons.Add(view);
    }
}
