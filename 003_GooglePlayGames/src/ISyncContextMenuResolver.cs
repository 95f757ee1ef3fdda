/*
 * Resolver that returns menu items directly, without the async event.
 */
using System.Collections.Generic;

public interface ISyncContextMenuResolver : IContextMenuResolver
{
	IList<ContextMenuItemDto> GetItems(IContextMenuData contextData);
}
