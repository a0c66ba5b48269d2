// Stand-in for the Android bridge's AndroidJavaObject, here always the game's Android activity with
// its ad SDK. GetGGType answers the ad layout type from the GG_TYPE environment variable (0 when
// unset); every other call is only logged: no ad shows, so no ad result comes back by itself.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Call(methodName, args);
			int ggType;
			if (methodName == "GetGGType" && int.TryParse(System.Environment.GetEnvironmentVariable("GG_TYPE"), out ggType))
				return (ReturnType)(object)ggType;
			return default(ReturnType);
		}
	}
}
