/*
 * Wraps an integer action mask and exposes each action as a Boolean property that tests one bit,
 * so several actions can be true at once. For example, a mask of 9 (1 + 8) makes both IsDress and
 * IsBuy true. IsNone is true only when no bit at all is set.
 */
using System;

public class ActionMaskParser {
    /// <summary>
    /// Kept as given; every property below reads it with a bitwise AND and compares the result with
    /// zero.
    /// </summary>
    private readonly int _actionMask;


    public ActionMaskParser(int actionMask) {
        _actionMask = actionMask;
    }


    public Boolean IsNone {
        get { return _actionMask == 0; }
    }

    public Boolean IsDress {
        get { return ((1 & _actionMask) != 0); }
    }

    public Boolean IsDressAdditionalSlot {
        get { return ((2 & _actionMask) != 0); }
    }

    public Boolean IsTakeOff {
        get { return ((4 & _actionMask) != 0); }
    }

    public Boolean IsBuy {
        get { return ((8 & _actionMask) != 0); }
    }

    public Boolean IsSell {
        get { return ((16 & _actionMask) != 0); }
    }

    public Boolean IsUse {
        get { return ((32 & _actionMask) != 0); }
    }

    public Boolean IsRemoveFromSale {
        get { return ((64 & _actionMask) != 0); }
    }

    public Boolean IsCraft {
        get { return ((128 & _actionMask) != 0); }
    }
    
    public Boolean IsPassInTreasury {
        get { return ((256 & _actionMask) != 0); }
    }

    public Boolean IsReturnIntreasury {
        get { return ((512 & _actionMask) != 0); }
    }

    public Boolean IsLearnMagic {
        get { return ((1024 & _actionMask) != 0); }
    }

    /// <summary>
    /// Bit values are not in declaration order here: IsPutOnMarket tests 4096, while
    /// IsShowProposalList below tests 2048.
    /// </summary>
    public Boolean IsPutOnMarket {
        get { return ((4096 & _actionMask) != 0); }
    }

    public Boolean IsShowProposalList {
        get { return ((2048 & _actionMask) != 0); }
    }

    public Boolean IsGetFromBox {
        get { return ((16384 & _actionMask) != 0); }
    }

    public Boolean IsPutToBox {
        get { return ((32768 & _actionMask) != 0); }
    }
}
