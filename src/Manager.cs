using UnityEngine;

/// <summary>
/// Base of the scene's managers: instance is the live T of the scene, null once it is destroyed.
/// T may be any MonoBehaviour, so a plug-in's component is reached the same way.
/// </summary>
public class Manager<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}
}
