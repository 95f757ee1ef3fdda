/*
 * Scrollable text together with the chat links inside it.
 */
using System;
using System.Collections.Generic;


public interface ITextScrollerContent
{
	String GetText();
	IList<BaseChatLink> GetLinks();
}
