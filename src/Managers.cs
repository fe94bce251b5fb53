/*
 * A shared directory of the game's component references, filled in by hand when the scene is built
 * and reached through the static Instance set in Awake.
 */
using UnityEngine;

public class Managers : MonoBehaviour {

	public static Managers Instance;

	public PlayerCarSettings playerCarSettings;
	public LevelManager levelManager;
	public GameStartManager gameStartManager;
	public GameEndManager gameEndManager;
	public GpsManager gpsManager;
	public ObjectCollectionManager objectCollectionManager;
	public Turret turret;
	public CarControlInput carControlInput;
	public Camera camera;
	public PlayerManager playerManager;
	public TimeManager timeManager;

	void Awake() {
		Instance = this;
	}
}
