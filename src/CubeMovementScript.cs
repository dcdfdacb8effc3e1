/*
 * Q, W and E set a downward, upward or zero vertical drift, which is applied every frame.
 */
using UnityEngine;

public class CubeMovementScript : MonoBehaviour {
	
	float direction = 0f;
	float speed=10f;
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Q)) {
			
			direction = -0.1f;
		}
		
		if(Input.GetKeyDown(KeyCode.W)){ 
		
		direction = 0.1f;
		}
		
		if(Input.GetKeyDown(KeyCode.E)){
			
			direction = 0f;
		}

		Vector3 velocity = new Vector3 (0, direction, 0);

		// Here 0.1 times a speed of 10 gives 1 unit per second once scaled by deltaTime.
		Vector3 moveAmount = velocity * speed;	
	
		Vector3 finalMove = moveAmount * Time.deltaTime;

		transform.position += finalMove;
	}	
}
