/*
 * A closable dialog that raises OnDialogDestroy when it is destroyed.
 */
using System;


public interface IDialog {
	void Close();
	event Action OnDialogDestroy;
}
