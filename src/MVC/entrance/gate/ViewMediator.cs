using System.Collections.Generic;
using MVC.interfaces;

namespace MVC.entrance.gate
{
	/// <summary>
	/// Forwards the notifications listed by listReferNotification to its view; Gate keeps one per id.
	/// </summary>
	public abstract class ViewMediator
	{
		public uint id { get; private set; }
		protected object _viewComponent;

		protected ViewMediator(uint id, object view)
		{
			this.id = id;
			_viewComponent = view;
		}

		public abstract IList<uint> listReferNotification();

		public abstract void handleNotification(INotification notification);
	}
}
