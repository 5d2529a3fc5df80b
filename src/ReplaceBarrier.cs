/*
 * When the player enters its trigger, this object moves up by the full tower height, so passed
 * barriers reappear above.
 */
using UnityEngine;

public class ReplaceBarrier : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.GetComponent<CharacterController>())
		{
			transform.position = new Vector3(0, transform.position.y + LevelGeneration.sizeOfLine, 0);
		}
	}
}
