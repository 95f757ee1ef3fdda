/*
 * Tab item with settable usage and quantity values that raises OnRefresh.
 */
using System;


public interface ITabContentItem
{
	event Action OnRefresh;

	int CanUse { get; set; }

	int Quantity { get; set; }

	void Refresh();
}
