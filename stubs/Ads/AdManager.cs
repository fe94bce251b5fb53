// Stand-in for the ad service: it counts pause clicks and shows no ad.
using UnityEngine;

public class AdManager : MonoBehaviour {
	public static AdManager Instance;

	public AdStrategies adStrategies = new AdStrategies();

	void Awake() {
		Instance = this;
	}
}

public class AdStrategies {
	public int pauseClickCount;

	public void increaseCountForPauseClick() {
		pauseClickCount++;
	}
}
