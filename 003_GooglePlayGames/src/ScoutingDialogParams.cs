/*
 * Input for ScoutingDialog: a mode fixed at construction, monster entries, the rating compared
 * with their difficulty, experience and cash rewards, and an optional opponent.
 */
using System.Collections.Generic;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Newmap;

public class ScoutingDialogParams
{
    public enum ShowDialogType
    {
        Attack,
        View
    }

    private readonly ShowDialogType _showType;
    public IList<RaceInfo> monsters;
    public double rating;
    public int exp;
    public float cash;

    public UserRowInfoMessage opponent;

    public ScoutingDialogParams(ShowDialogType showType)
    {
        _showType = showType;
    }

    public ShowDialogType ShowType
    {
        get { return _showType; }
    }
}
