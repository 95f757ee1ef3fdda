/*
 * Asynchronous menu resolver: BeginGetItems starts the lookup and OnItemsReady delivers the items.
 */
using System;
using System.Collections.Generic;

public interface IAsyncContextMenuResolver : IContextMenuResolver
{
	event Action<IList<ContextMenuItemDto>> OnItemsReady;

	void BeginGetItems(IContextMenuData contextData);
}
