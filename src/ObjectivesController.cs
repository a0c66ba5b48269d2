using UnityEngine;

/// <summary>
/// Counts the objectives met: lifted objects placed and drop spots filled. When all are met, the
/// lobby shows the day summary.
/// </summary>
public class ObjectivesController : MonoBehaviour {

	public static ObjectivesController instance;

	public int objectivesMet;
	public int objectivesCount;

	void Awake () {
		instance = this;
	}

	public void UpdateObjectivesProgress () {
		LiftedObject[] liftedObjects = FindObjectsOfType<LiftedObject> ();
		ExcavatorDropSpot[] dropSpots = FindObjectsOfType<ExcavatorDropSpot> ();
		objectivesCount = liftedObjects.Length + dropSpots.Length;
		objectivesMet = 0;
		foreach (LiftedObject liftedObject in liftedObjects)
			if (liftedObject.isPlaced)
				objectivesMet++;
		foreach (ExcavatorDropSpot dropSpot in dropSpots)
			if (dropSpot.isFilled)
				objectivesMet++;

		if (objectivesMet == objectivesCount)
			LobbyController.summaryPending = true;
	}
}
