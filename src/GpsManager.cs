using UnityEngine;

public class GpsManager : MonoBehaviour {

	public GameObject arrow;

	public void setActiveArrow(bool state) {
		arrow.SetActive(state);
	}

	void Update() {
		//the arrow points from the car at the flag
		if(arrow.activeSelf) {
			arrow.transform.position = Managers.Instance.playerManager.transform.position;
			arrow.transform.LookAt(Managers.Instance.objectCollectionManager.objectToCollect.transform.position);
		}
	}
}
