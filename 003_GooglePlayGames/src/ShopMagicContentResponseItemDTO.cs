/*
 * Adapts a received spell item to the tab item type used by the magic shop grid. Every property
 * reads from the wrapped message, and most properties write to it, so a change made through this
 * object changes the message as well.
 */
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Shop;

public class ShopMagicContentResponseItemDTO : AbstractTabContentItem
{
    /// <summary>
    /// Readonly, so a DTO stays bound to the message it was built from.
    /// </summary>
    private readonly ShopMagicContentResponseItem _shopMagicContentResponseItem;

    public ShopMagicContentResponseItemDTO(ShopMagicContentResponseItem shopMagicContentResponseItem)
    {
        _shopMagicContentResponseItem = shopMagicContentResponseItem;
    }

    public ActionEffectDescriptionMessage ActionEffect
    { 
        get { return _shopMagicContentResponseItem.ActionEffect; }
        set { _shopMagicContentResponseItem.ActionEffect = value; }
    }
    
    public override int CanUse
    { 
        // CanUse comes from the message, but the setter drops any value, so it cannot be changed
        // through this wrapper.
        get { return _shopMagicContentResponseItem.CanUse; }
        set {}
    }
    
    public override int Quantity
    { 
        // A spell always counts as exactly one, and any write to Quantity has no effect.
        get { return 1; }
        set {}
    }
    
    public int ManaCost
    { 
        get { return _shopMagicContentResponseItem.ManaCost; }
        set { _shopMagicContentResponseItem.ManaCost = value; }
    }
    
    public int Phase
    { 
        get { return _shopMagicContentResponseItem.Phase; }
        set { _shopMagicContentResponseItem.Phase = value; }
    }
    
    public UserCashMessage Price
    { 
        get { return _shopMagicContentResponseItem.Price; }
        set { _shopMagicContentResponseItem.Price = value; }
    }
    
    public int Rarity
    { 
        get { return _shopMagicContentResponseItem.Rarity; }
        set { _shopMagicContentResponseItem.Rarity = value; }
    }
    
    public int? RequiredClass
    { 
        get { return _shopMagicContentResponseItem.RequiredClass; }
        set { _shopMagicContentResponseItem.RequiredClass = value; }
    }
    
    public int? RequiredMinClassLevel
    { 
        get { return _shopMagicContentResponseItem.RequiredMinClassLevel; }
        set { _shopMagicContentResponseItem.RequiredMinClassLevel = value; }
    }
    
    public int Side
    { 
        get { return _shopMagicContentResponseItem.Side; }
        set { _shopMagicContentResponseItem.Side = value; }
    }
    
    /// <summary>
    /// SpellId is the key the magic shop resolver matches change ids against when removing learned
    /// spells.
    /// </summary>
    public int SpellId
    { 
        get { return _shopMagicContentResponseItem.SpellId; }
        set { _shopMagicContentResponseItem.SpellId = value; }
    }
}
