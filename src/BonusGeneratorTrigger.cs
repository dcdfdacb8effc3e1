/*
 * When an object tagged "Active" enters this trigger, it adds to the shared loop count and asks
 * the generator to check progression.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusGeneratorTrigger : MonoBehaviour {

	public BonusGenerator bonusGenerator;
	bool roundChecked;


	void OnTriggerEnter (Collider other) {
	    
        if (other.gameObject.CompareTag("Active") && !roundChecked) {
			StartCoroutine (Check ());
		}
	}

	IEnumerator Check() {
		// The flag blocks re-entry for 1.5 seconds, so one pass counts once.
		roundChecked = true;
        BonusGenerator.numberOfLoops += 1;
		bonusGenerator.CheckProgressionLoop ();
		yield return new WaitForSeconds (1.5f);
		roundChecked = false;
	}
}
