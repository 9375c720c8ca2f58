// Stand-in for the DebugUtility logging plugin: Debug.Log and Debug.LogError, handed on to the engine's log.
namespace DebugUtility
{
	public static class Debug
	{
		public static void Log(object message) { UnityEngine.Debug.Log(message); }
		public static void LogError(object message) { UnityEngine.Debug.LogError(message); }
	}
}
