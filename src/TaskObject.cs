using UnityEngine;

/// <summary>
/// Base of the objects a task is about.
/// </summary>
public class TaskObject : MonoBehaviour {
}
