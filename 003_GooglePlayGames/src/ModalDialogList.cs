/*
 * A shared list of close callbacks; BaseModalDialog adds one when it shows and removes it when
 * destroyed.
 */
using System;
using System.Collections.Generic;

public class ModalDialogList
{
	public static List<Action> DialogsCloseMethodsStack = new List<Action>(1);
}
