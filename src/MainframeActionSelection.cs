using UnityEngine;

public class MainframeActionSelection : MonoBehaviour
{
    // On until AnimationManager finds the tutorial parts done.
    public bool tutPauseCheck = true;
    public bool tutAddState = true;
    public bool tutRemoveState = true;
    public int ProgressionLoopCount;
}
