using System;

/// <summary>
/// A vehicle's wear and the times of its last repair.
/// </summary>
[Serializable]
public class VehicleDurability {

	public float durability = 100f;
	public DateTime repairStartTime;
	public DateTime repairEndTime;

	public float repairSecondsLeft {
		get { return Math.Max (0f, (float)(repairEndTime - GameController.GetTimeNow ()).TotalSeconds); }
	}

	public float repairStartSeconds {
		get { return (float)(repairEndTime - repairStartTime).TotalSeconds; }
	}
}
