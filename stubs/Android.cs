// Stands in for the Android activity that AndroidJavaClass("com.unity3d.player.UnityPlayer") hands out as
// "currentActivity": no device is here, so each call made on it (Vibrate, 50) is logged.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { Engine.Log("activity " + methodName + " " + string.Join(" ", args)); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
	}
}
