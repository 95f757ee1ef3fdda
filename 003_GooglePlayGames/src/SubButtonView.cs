/*
 * Data for one radial sub-button: an id, an icon, a recharge progress and a stack count, plus a
 * click event raised with the id. A negative rechargeProgress marks the button ready, and
 * SubMenuButton keeps it unclickable otherwise.
 */
using UnityEngine;

public class SubButtonView
{
    private int id;
    private Sprite image;
    private float rechargeProgress;
    private int count;

    public SubButtonView(int id, Sprite image, float rechargeProgress, int count)
    {
        this.id = id;
        this.image = image;
        this.rechargeProgress = rechargeProgress;
        this.count = count;
    }

    public float RechargeProgress
    {
        get { return rechargeProgress; }
    }

    public int Id
    {
        get { return id; }
    }

    public Sprite Image
    {
        get { return image; }
    }

    public int Count
    {
        get { return count; }
    }

    public event SubMenuButtonClickCallback ClickCallback;

    /// <summary>
    /// Equality and hashing use only the id, so two views with the same id but different images
    /// count as equal in lists and sets.
    /// </summary>
    override public bool Equals(object obj)
    {
        if (obj is SubButtonView) {
            var view = (SubButtonView) obj;
            return view.id == this.id;
        }
        return false;
    }

    public void FireClickEvent()
    {
        if (ClickCallback != null) {
            ClickCallback(Id);
        }
    }

    public override int GetHashCode()
    {
        return id.GetHashCode();
    }
}
