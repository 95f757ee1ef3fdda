/*
 * Connects the enchantments panel and a hint response to the server and dialogs. Clicking a panel
 * item sends a request with the current user's id and that item's enchantment id. A hint-by-group
 * response opens a hint dialog. GlobalEnchantmentData supplies each item's icon and frame sprites,
 * looked up by id and highlighting type. The panel is wired only when the container can resolve
 * it, while the response listener is always added and is removed in OnDestroy.
 */
using UnityDI;
using Transport.Messages.Common;
using Transport.Messages.Requests;
using Transport.Messages.Responses.User.Enchantments;
using UnityEngine;

/// <summary>
/// Read-only panel item. Its sprites are looked up from the atlases on every get and are not
/// cached.
/// </summary>
public class GlobalEnchantmentData : IEnchantmentData
{
    private readonly int _id;
    private readonly EHighlightingType _frame;

    public GlobalEnchantmentData(int id, EHighlightingType frame)
    {
        _id = id;
        _frame = frame;
    }

    public Sprite Image
    {
        get { return AtlasUtils.GetStateSprite(EStateType.GlobalEnchantment, _id); }
    }

    public Sprite Frame
    {
        get { return AtlasUtils.GetStateHighlightingSprite(_frame); }
    }

    public int Id
    {
        get { return _id; }
    }
}

public class GlobalEnchantmentsController : IController, IDependent
{
    [Dependency]
    public IUserData UserData { get; set; }

    public void OnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener(
            (short)ResponseConsts.USER_ENCHANTMENTS_HINT_BY_GROUP_RESPONSE, OnEnchantmentHint);
    }

    public void OnInjected()
    {
        var container = DependencyContainer.GetContainer();
        // If the panel can't be resolved, the ContainerException is swallowed so that the listener
        // below still gets registered.
        try
        {
            var panel = container.Resolve<EnchantmentsPanel>();
            // The panel's data comes from the container's IUserData, not from the injected
            // UserData property.
            panel.DataProvider = container.Resolve<IUserData>().GlobalEnchantments;
            panel.OnItemClick += OnEnchantmentsPanelClick;
        }
        catch (ContainerException)
        {
            // ignored
        }

        NetworkConnection.Instance.AddMessageListener(
            (short) ResponseConsts.USER_ENCHANTMENTS_HINT_BY_GROUP_RESPONSE, OnEnchantmentHint);
    }

    private void OnEnchantmentHint(object msg)
    {
        var responseMsg = (EnchantmentHintByGroupResponseMessage)msg;
        DialogFactory.ShowGlobalEnchantmentHintDialog(responseMsg);
    }

    private void OnEnchantmentsPanelClick(IItemRenderer<IEnchantmentData> itemrenderer)
    {
        NetworkConnection.Instance.SendRequest(new GlobalEnchantmentsRequest(UserData.UserInfo.UserId, itemrenderer.Data.Id));
    }
}
