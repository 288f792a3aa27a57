using UnityEngine;

/// <summary>
/// Instance returns the cached T. It searches the scene with FindObjectOfType whenever the cache is
/// null or the cached object was destroyed, and stays null when no active T exists.
/// </summary>
public class SingletonMonoBehaviour<T> : MyCustom.CustomMonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType<T>();
			return instance;
		}
	}
}
