using UnityEngine;

// A MonoBehaviour of which the game keeps one, on an object of its own that survives scene loads.
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if ( instance == null )
			{
				instance = Object.FindObjectOfType<T>();
				if ( instance == null )
				{
					GameObject go = new GameObject( typeof( T ).Name );
					instance = go.AddComponent<T>();
					DontDestroyOnLoad( go );
				}
			}
			return instance;
		}
	}
}
