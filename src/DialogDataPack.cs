/*
 * Carries the dialog type and display mode that DialogScreen reads on arrival.
 */
using System;

public class DialogDataPack
{
	public Type DialogType;
	public Enums.eDialogModes DialogMode;

	public DialogDataPack(Type dialogType, Enums.eDialogModes dialogMode)
	{
		DialogType = dialogType;
		DialogMode = dialogMode;
	}
}
