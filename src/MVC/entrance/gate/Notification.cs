/*
 * A fixed id and payload that Gate.sendNotification hands to each listening mediator.
 */
using MVC.interfaces;

namespace MVC.entrance.gate
{
	public class Notification : INotification
	{
		public Notification(uint notifyId, object body)
		{
			this.notifyId = notifyId;
			this.body = body;
		}

		public uint notifyId { get; private set; }
		public object body { get; private set; }
	}
}
