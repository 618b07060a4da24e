using System.Collections.Generic;

namespace MVC.entrance.gate
{
	/// <summary>
	/// The notification bus: each notification reaches every registered mediator that lists its id.
	/// </summary>
	public class Gate
	{
		static Gate _instance;
		readonly List<ViewMediator> mediators = new List<ViewMediator>();

		public static Gate instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Gate();
				}
				return _instance;
			}
		}

		/// <summary>
		/// A mediator registered under an id already in use replaces the old one.
		/// </summary>
		public void registerMediator(ViewMediator mediator)
		{
			removeMediator(mediator.id);
			mediators.Add(mediator);
		}

		public void removeMediator(uint id)
		{
			mediators.RemoveAll(m => m.id == id);
		}

		/// <summary>
		/// Goes over a copy of the list, so a mediator may register or remove mediators while it handles one;
		/// one removed meanwhile gets nothing more.
		/// </summary>
		public void sendNotification(uint id, object body = null)
		{
			Notification notification = new Notification(id, body);
			foreach (ViewMediator mediator in mediators.ToArray())
			{
				if (mediators.Contains(mediator) && mediator.listReferNotification().Contains(id))
				{
					mediator.handleNotification(notification);
				}
			}
		}
	}
}
