/*
 * Shows tutorial steps in sequence and remembers progress in PlayerPrefs under "PlayTutorial".
 * Start caches the components it needs, then reads the saved progress and switches off finished
 * tutorial groups, along with the matching tutorial flags on the mainframe and player. Callers
 * send a step index and an action to PlayTutorial. It passes the request on to PlayTutorialPart
 * only if that step is not behind what is already done. Action 1 shows a step and action 2 hides
 * it, saving new progress when the hidden step ends a group.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    public GameObject backgroundManagerObj;
    private BackgroundManager BackManager;
    public GameObject PlayerObj;
    public GameObject TutorialColliderStop;
    public GameObject mainframe;

    private Collider TutorialStop;
    private PlayerController playerController;
    private MainframeActionSelection mainfActSel;
    private int tutorialPlayed;
    public bool tut1enabled = true;
    public bool tut2enabled = true;
    public bool tut3enabled = true;

    public bool tutPauseActive;
    public bool tutOrbActive;
    public bool tutorialFinished;

    /// <summary>
    /// Progress values written to "PlayTutorial" once each group is complete.
    /// </summary>
    private int tut1Done = 1;
    private int tut2Done = 2;
    private int tut3Done = 3;

    /// <summary>
    /// Step indices that end each group; hiding one of these saves the matching progress value.
    /// </summary>
    private int tut1EndState = 1;
    private int tut2EndState = 2;
    private int tut3EndState = 4;

    public List<GameObject> tutorials = new List<GameObject>();
    private Animator anim;
    private int AnimatorReset = 8;

    void Start()
    {
        // mainfActSel and playerController must be fetched before CheckTutorialAvailable, which
        // writes flags on both.
        BackManager = backgroundManagerObj.GetComponent<BackgroundManager>();
        mainfActSel = mainframe.GetComponent<MainframeActionSelection>();
        playerController = PlayerObj.GetComponent<PlayerController>();
        TutorialStop = TutorialColliderStop.GetComponent<Collider>();
        CheckTutorialAvailable();
        anim = GetComponent<Animator>();

    }

    void Update()
    {
        
    }

    public void CheckTutorialAvailable()
    {
        // A missing key reads as 0, so all three groups stay enabled. A saved 2 disables groups 1
        // and 2; only a saved value of exactly 3 clears group 3 and marks the tutorial finished.
        tutorialPlayed = PlayerPrefs.GetInt("PlayTutorial", 0);
        if(tutorialPlayed >= tut1Done)
        {
            tut1enabled = false;
        }
        if (tutorialPlayed >= tut2Done)
        {
            tut2enabled = false;
            mainfActSel.tutPauseCheck = false;
        }
        if (tutorialPlayed == tut3Done)
        {
            tut3enabled = false;
            mainfActSel.tutAddState = false;
            mainfActSel.tutRemoveState = false;
            playerController.tutorialEnabled = false;
            tutorialFinished = true;
        }
    }

    public void RestartTutorial()
    {
        // Only the stored key is removed; the enabled flags in memory keep their values until
        // CheckTutorialAvailable runs again.
        PlayerPrefs.DeleteKey("PlayTutorial");
    }

    public void PlayTutorial(int action, int tutorial)
    {
        //hvis tutorials ikke er enabled returner
        if (tut1enabled == false && tut2enabled == false && tut3enabled == false)
            return;

        //hvis tutorial1 og tutorial2 ikke er enabled
        if(tut1enabled == false && tut2enabled == false && tutorial >= tut2EndState + 1)
        {
            PlayTutorialPart(action, tutorial);
        }
        //hvis tutorial 1 ikke er enabled og tutorial 2 er enabled
        else if (tut1enabled == false && tut2enabled == true && tutorial >= tut1EndState + 1)
        {
            PlayTutorialPart(action, tutorial);
        }
        //hvis tutorial 1 er enabled
        else if (tut1enabled == true)
        {
            PlayTutorialPart(action, tutorial);
        }
        else
            return;
    }

    //Starter animator og viser tutorial hvis action er 1, 
    //hvis action er 2 så slukkes animator og tutorialflash elementet. Ved en sluttilstand bliver man markeret som om tutorialet er blevet set.
    private void PlayTutorialPart(int action, int tutorial)
    {
        switch (action)
        {
            case 1:
                AudioManager.instance.Play("Beep");
                BackManager.BackgroundGameEvents(3);
                ActivateTutorialObject(tutorial, true);
                EnableAnimator(true);
                PlayAnimation(tutorial);
                // Step 0 also sets tutCheck on the player.
                if (tutorial == 0)
                {
                    playerController.tutCheck = true;
                }
                break;
            case 2:
                BackManager.BackgroundGameEvents(1);
                EnableAnimator(false);
                ActivateTutorialObject(tutorial, false);
                StopCollider(false);

               
                // For example, hiding step 4 stores 3, which disables all groups on the next
                // CheckTutorialAvailable.
                if (tutorial == tut1EndState)
                {
                    PlayerPrefs.SetInt("PlayTutorial", tut1Done);
                }
                if (tutorial == tut2EndState)
                {
                    PlayerPrefs.SetInt("PlayTutorial", tut2Done);
                }
                if (tutorial == tut3EndState)
                {
                    PlayerPrefs.SetInt("PlayTutorial", tut3Done);
                }

                break;

            default:
                break;
        }
    }

    public void StopCollider(bool state)
    {
        TutorialStop.enabled = state;
    }



    private void EnableAnimator(bool animState)
    {
        // "TutToPlay" is set to AnimatorReset whether the animator is being switched on or off, so
        // a step shown next starts from that value rather than the previous step index.
        anim.SetInteger("TutToPlay", AnimatorReset);
        anim.enabled = animState;
    }

    private void invokedDisable()
    {
        anim.enabled = false;
    }

    private void ActivateTutorialObject(int tutorial, bool state)
    {
        // tutorial indexes the list directly, so it must be a valid position in tutorials or the
        // list throws.
        tutorials[tutorial].SetActive(state);
    }

    private void PlayAnimation(int tutorialAnimation)
    {
        anim.SetInteger("TutToPlay", tutorialAnimation);
        
    }

    


}
