/*
 * Cycles a follow camera through four distance and height presets. It advances on each click and,
 * inside the Windows or macOS editor, on each C key press. Preset 0 copies the camera's own values
 * at Start, so one full cycle returns to the starting view.
 */
using UnityEngine;
using System.Collections;

public class BtnCamera : MonoBehaviour {
	
	public CamSmoothFollow camera;

	/// <summary>
	/// Starts on preset 0, the camera's initial view, so the first advance applies preset 1.
	/// </summary>
	private int currentCameraSetIndex = 0;

	private ArrayList cameraSetList;

	public class CameraSet {
		public float distance;
		public float height;
	}

	void Start() {
		addCameraSets();
	}

	void OnClick() {
		setNextCameraSet();
	}

	void Update() {

		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			if(Input.GetKeyDown("c")) {
				setNextCameraSet();
			}
		}
	}

	void addCameraSets() {
		cameraSetList = new ArrayList();

		CameraSet cameraSet_0 = new CameraSet();
		cameraSet_0.distance = camera.distance;
		cameraSet_0.height = camera.height;

		CameraSet cameraSet_1 = new CameraSet();
		cameraSet_1.distance = 10;
		cameraSet_1.height = 12;

		CameraSet cameraSet_2 = new CameraSet();
		cameraSet_2.distance = 16;
		cameraSet_2.height = 16;


		CameraSet cameraSet_3 = new CameraSet();
		cameraSet_3.distance = 7;
		cameraSet_3.height = 4;

		cameraSetList.Add(cameraSet_0);
		cameraSetList.Add(cameraSet_1);
		cameraSetList.Add(cameraSet_2);
		cameraSetList.Add(cameraSet_3);
	}

	void setNextCameraSet() {

		currentCameraSetIndex++;
		// Wraps after the last preset: with four presets, index 3 advances to 4 and resets to 0.
		if(currentCameraSetIndex >= cameraSetList.Count) {
			currentCameraSetIndex = 0;
		}

		CameraSet cameraSet = (CameraSet) cameraSetList[currentCameraSetIndex];

		camera.distance = cameraSet.distance;
		camera.height = cameraSet.height;
	}
}
