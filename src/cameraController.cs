/*
 * Shows the background named in the "activatedBG" PlayerPrefs value, then moves the camera up each
 * physics step once AppParammeteres.startGame is set. The step grows with how far the target sits
 * above the camera.
 */
using UnityEngine;

public class cameraController : MonoBehaviour
{
	public GameObject target;
	Camera mainCamera;
	private float cameraSpeed;
	private float startCameraSpeed = 0.01f;
	public Color[] BGColor;
	public GameObject[] BGs;

	void Start()
	{
		mainCamera = GetComponent<Camera>();

		for (int i = 0; i < BGs.Length; i++) {
			// A stored "BGn" activates BGs[n-1] and picks BGColor[n-1].
			if (PlayerPrefs.GetString ("activatedBG") == "BG" + (i + 1)) {
				BGs [i].SetActive (true);
			}

		}

		if (PlayerPrefs.GetString("activatedBG") == "BG1") {
			mainCamera.backgroundColor = BGColor[0];
		} else 
		if (PlayerPrefs.GetString("activatedBG") == "BG2") {
			mainCamera.backgroundColor = BGColor[1];
		} else
		if (PlayerPrefs.GetString("activatedBG") == "BG3") {
			mainCamera.backgroundColor = BGColor[2];
		} else
		if (PlayerPrefs.GetString("activatedBG") == "BG4") {
			mainCamera.backgroundColor = BGColor[3];
		}

	}

	void FixedUpdate() 
	{
		if (AppParammeteres.startGame == true)
		{
			float camStep = cameraSpeed;
			// Gap is target y + 3 minus camera y: above 7 steps 0.5, above 5 steps 0.35, above 2
			// steps 0.2, above 0 steps 0.1; e.g. target 10, camera 4 gives gap 9, step 0.5.
			if (target.transform.position.y + 3 > transform.position.y)
			{
				if (target.transform.position.y + 3 > transform.position.y + 7)
				{
					camStep = 0.5f;
				}
				else
				if (target.transform.position.y + 3  > transform.position.y + 5)
				{
					camStep = 0.35f;
				}
				else
				if (target.transform.position.y + 3  > transform.position.y + 2)
				{
					camStep = 0.2f;
				}
				else
				{
					camStep = 0.1f;
				}

			}
			changePosition(camStep);
			// Set after the move, so each new speed applies from the next step.
			cameraSpeed = startCameraSpeed * AppParammeteres.gameSpeed;
		}
		
	}
		
	private void changePosition(float step)
	{
		transform.position = new Vector3(0, transform.position.y + step, -10);
	}


}
