/*
 * Spins a barrier about its z axis in a random direction, faster as the shared gameSpeed grows.
 */
using UnityEngine;

public class BarrierTypeC : MonoBehaviour 
{
	private float barrierSpeed;
	private float barrierSide;
	private float startBarrierSpeed = 1.5f;

	void Start () 
	{
		barrierSpeed = startBarrierSpeed;
		barrierSide = Random.Range(0, 2);

		if(barrierSide == 0)
		{
			barrierSide = -1f;
		}
		else
		{
			barrierSide = 1f;
		}
	}

	void FixedUpdate () 
	{
		// Adds speed × side degrees per physics step, e.g. 1.5 degrees at gameSpeed 1.
		gameObject.transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z + barrierSpeed * barrierSide);
		barrierSpeed = startBarrierSpeed * AppParammeteres.gameSpeed;
	}
}
