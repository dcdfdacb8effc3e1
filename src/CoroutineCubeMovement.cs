/*
 * Pressing B restarts a coroutine that moves the object down at 2 units per second until y reaches
 * -10, then snaps it to the origin.
 */
using UnityEngine;
using System.Collections;
public class CoroutineCubeMovement : MonoBehaviour {

	float speedCube = 2f;
	Vector3 direction = new Vector3(0, -1, 0);

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.B))
		{
			// Stopping first keeps repeated presses from stacking runs.
			StopAllCoroutines();
			StartCoroutine(CubeMovement());
		}
	}
	
	IEnumerator CubeMovement()
	{
		while(transform.position.y>-10)	 {
			
		Vector3 velocityCube = direction * speedCube;	
		Vector3 moveAmountCube = velocityCube * Time.deltaTime;

		transform.position += moveAmountCube;

		yield return null;
		
		}
		transform.position = Vector3.zero;
	}
}
