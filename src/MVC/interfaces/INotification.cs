/*
 * Defines what a mediator's handleNotification reads: the notification's id and its payload.
 */
namespace MVC.interfaces
{
	public interface INotification
	{
		uint notifyId { get; }
		object body { get; }
	}
}
