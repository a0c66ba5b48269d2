// Stand-in for the Android bridge's AndroidJavaClass: its static fields are the game's activity.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)(object)new AndroidJavaObject(fieldName);
		}
	}
}
