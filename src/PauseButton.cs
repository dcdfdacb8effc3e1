/*
 * Button handler that toggles the mainframe's spline follower between following and stopped on
 * each press.
 */
using UnityEngine;
using UnityEngine.UI;
using Dreamteck.Splines;

public class PauseButton : MonoBehaviour {

    public GameObject Mainframe;

    SplineFollower MainframeFollower;

    bool buttonPressed;

	void Start () {
        MainframeFollower = Mainframe.GetComponent<SplineFollower>();

    }
	

    public void PauseMovement()
    {
        // buttonPressed starts false, so the first press pauses and the second resumes.
        if (buttonPressed == false)
        {
            MainframeFollower.autoFollow = false;
            buttonPressed = true;
        } else
        {
            MainframeFollower.autoFollow = true;
            buttonPressed = false;
        }
        
    }
}
