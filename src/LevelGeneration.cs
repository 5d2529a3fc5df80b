/*
 * Builds a tower of 80 barrier slots spaced 7 units apart in five sections. It hides most barriers
 * at start and reveals each at its own random time within the first 3 seconds. The public
 * sizeOfLine lets ReplaceBarrier wrap passed barriers back to the top.
 */
using UnityEngine;

public class LevelGeneration : MonoBehaviour 
{
	public GameObject BarrierTypeA;
	public GameObject BarrierLineTypeA;
	public GameObject BarrierTypeB;
	public GameObject BarrierLineTypeB;
	public GameObject BarrierTypeC;
	public GameObject BarrierTypeD;

	private GameObject[] AllBarriers = new GameObject[100];
	private float[] TimeForActiveBarriers = new float[100];
	private int barriersAmount;
	private float timer;

	private float step = 7;
	public static int sizeOfLine;


	void Start () 
	{
		// 7 × 80 = 560, the tower's full height.
		sizeOfLine = (int)step * 80;

		for(int i = 0; i < TimeForActiveBarriers.Length; i++)
		{
			// The integer range 0–2999 divided by 1000 gives reveal times from 0 to 2.999 s.
			TimeForActiveBarriers[i] = Random.Range(0, 3000) / 1000f;
		}

		StartPosition();

		//PartOne
		for(int i = 5; i < 10; i++)
		{
			AllBarriers[i].SetActive(false);
		}

		//PartTwo
		for(int i = 12; i < 25; i++)
		{
			AllBarriers[i].SetActive(false);
		}

		//PartThree
		for(int i = 27; i < 61; i += 2)
		{
			AllBarriers[i].SetActive(false);
		}

		//PartFour
		for(int i = 63; i < 71; i++)
		{
			AllBarriers[i].SetActive(false);
		}

		//PartFive
		for(int i = 72; i < 80; i++)
		{
			AllBarriers[i].SetActive(false);
		}
	}

	void Update()
	{
		// Every reveal time is below 3, so each hidden barrier is shown before this stops running.
		if(timer <= 3)
		{
			timer += Time.deltaTime; 

			//PartOne
			for(int i = 3; i < 10; i++)
			{
				if(timer >= TimeForActiveBarriers[i])
				{
					AllBarriers[i].SetActive(true);
				}
			}

			//PartTwo
			for(int i = 12; i < 25; i++)
			{
				if(timer >= TimeForActiveBarriers[i])
				{
					AllBarriers[i].SetActive(true);
				}
			}

			//PartThree
			for(int i = 27; i < 61; i+= 2)
			{
				if(timer >= TimeForActiveBarriers[i])
				{
					AllBarriers[i].SetActive(true);
				}
			}

			//PartFour
			for(int i = 63; i < 71; i++)
			{
				if(timer >= TimeForActiveBarriers[i])
				{
					AllBarriers[i].SetActive(true);
				}
			}

			//PartFive
			for(int i = 72; i < 80; i++)
			{
				if(timer >= TimeForActiveBarriers[i])
				{
					AllBarriers[i].SetActive(true);
				}
			}
		}
	}


	/// <summary>
	/// Fill order: type A in slots 0–9, line A at 10, type B in 12–24, line B at 25, type C and D
	/// in the odd slots 27–59, line B at 61, type B in 63–69, line A at 70, and type A in 72–79.
	/// </summary>
	void StartPosition()
	{
		while(barriersAmount < 10)
		{
			SetPosition(BarrierTypeA);
			barriersAmount++;
		}
		SetPosition(BarrierLineTypeA);
		// Advancing by 2 leaves the next slot empty, so the next barrier sits 14 units higher.
		barriersAmount += 2;

		while(barriersAmount < 25)
		{
			SetPosition(BarrierTypeB);
			barriersAmount += 1;
		}
		SetPosition(BarrierLineTypeB);
		barriersAmount += 2;

		while(barriersAmount < 40)
		{
			SetPosition(BarrierTypeC);
			// Stepping by 2 puts these barriers 14 units apart, in the odd slots only.
			barriersAmount += 2;
		}

		while(barriersAmount < 50)
		{
			SetPosition(BarrierTypeD);
			barriersAmount += 2;
		}

		while(barriersAmount < 60)
		{
			SetPosition(BarrierTypeC);
			barriersAmount += 2;
		}

		SetPosition(BarrierLineTypeB);
		barriersAmount += 2;

		while(barriersAmount < 70)
		{
			SetPosition(BarrierTypeB);
			barriersAmount += 1;
		}
		SetPosition(BarrierLineTypeA);
		barriersAmount += 2;


		while(barriersAmount < 80)
		{
			SetPosition(BarrierTypeA);
			barriersAmount++;
		}
	}


	void SetPosition(GameObject BarrierType)
	{
		// The slot index sets the height, e.g. slot 12 is at y = 84.
		AllBarriers[barriersAmount] = (GameObject)Instantiate(BarrierType, new Vector3(0, barriersAmount * step, 0), Quaternion.identity);
	}
}
