/// <summary>
/// Creates T on first Instance access and returns that same object afterwards, with one instance
/// for each T.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T instance;

	public static T Instance
	{
		get { return instance ?? (instance = new T()); }
	}
}
