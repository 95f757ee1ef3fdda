using System;
using Transport.Messages.Responses.Chat;

/// <summary>
/// Base of the sync and async resolvers; item retrieval lives in those two.
/// </summary>
public interface IContextMenuResolver
{
	string GetMenuCaption(IContextMenuData contextData);
	/// <summary>
	/// Выполнить действие по выбору клнкретного пункта контекстного меню.
	/// </summary>
	/// <param name="contextMenuData">Данные, по которым строилось контекстное меню (в подавляющем числе случаев <see cref="ChatRecipientInfoMessage"/></param>
	/// <param name="menuItemDto"></param>
	void DoContextMenuActionCallback(IContextMenuData contextMenuData, ContextMenuItemDto menuItemDto);

	/// <summary>
	/// Turns a raw object into the IContextMenuData that the other members take.
	/// </summary>
	IContextMenuData Convert(object obj);
}
