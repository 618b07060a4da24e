using System;

public class EventDispatcher : ManagerSingleton<EventDispatcher>
{
	/// <summary>
	/// Raised with the dialog's type when the player presses OK on a confirm box.
	/// </summary>
	public event Action<eDialogSureType> EventDialogConfirm;

	public void DialogConfirm(eDialogSureType type)
	{
		if (EventDialogConfirm != null)
		{
			EventDialogConfirm(type);
		}
	}
}
