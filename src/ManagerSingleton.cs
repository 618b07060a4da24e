/// <summary>
/// A plain (non-component) singleton, made on first use.
/// </summary>
public class ManagerSingleton<T> where T : class, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}
