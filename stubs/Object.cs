// Stand-in for the Unity engine's Object: the base of what the engine holds (Unity itself can't run here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}

		// Unlike Unity, these find inactive objects too, in the order they were made.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
				foreach (Component component in go.components)
					if (component is T)
						found.Add((T)(Object)component);
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object found in FindObjectsOfType<Component>())
				if (type.IsInstanceOfType(found))
					return found;
			return null;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}
}
