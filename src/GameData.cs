/// <summary>
/// A plain serializable record of the player's money, car setup, progress and run figures, whose
/// initialisers are the values a new player starts with; a saved file read by DatabaseManager
/// overrides them all.
/// </summary>
[System.Serializable]
public class GameData {

	public int totalMoney = 500;
	public int CRASH_ALLOWANCE_COST = 100;
	public int playerCrashAllowance = 0;

	public int carColorIndex = 0;
	public int carDriftLevel = 5;
	public int carSteeringWheelLevel = 5;
	public int carMotorPeakPerformanceLevel = 5;
	public int carBrakeMaxLevel = 5;
	public int carEspLevel = 5;
	public int carHeightLevel = 5;

	public bool carHasAbs = true;
	public bool carHasTc = true;
	public bool carHasEsp = true;
	public bool carHasSkidmarks = true;
	public bool carHasDamanage = true;
	public bool carHasSmoke = true;

	public int playerLastAcheivedLevel = 1;

	/// <summary>
	/// The current fields hold the last run's figures and the best fields the highest over all
	/// runs; GameEndManager raises the best fields.
	/// </summary>
	public float currentBestSpeed = 0;
	public float currentDistance = 0;
	public float curretnBestDriftTime = 0;
	public int currentObjectCollected = 0;

	public float bestSpeed = 0;
	public float bestDistance = 0;
	public float bestDriftTime = 0;
	public int bestObjectCollected = 0;
}
