/*
 * Drives this object's SplineFollower. ObjectStates maps codes 1 to 4 to forward motion,
 * reversing, pausing or repositioning. Speed changes ease followSpeed toward valueEnd in a
 * coroutine that runs until a countdown taken from DifficultyManager's static settings runs out.
 * ResetSpeeds stops that coroutine and restores the starting speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dreamteck.Splines;

public class ObjectMovementSpeed : MonoBehaviour
{

    public bool CoroutineActive;
    public GameObject GameManager;
    BackgroundManager backgroundManager;

    [Header("Object behaviour")]
    public bool returns;
    public bool resets;
    public bool mainframe;
    public bool colliderT;

    [Header("SPEED VALUES")]
    public Vector2 speedMinMax;
    public float currentScrollSpeed;

    ArrayTest arrayTest;

    SplineFollower objectFollower;
    [Header("START SPEED VALUE")]
    public float valueStart;
    public float additionValue;
    float bonusLvlSpeed;

    float valueEnd;

    float coroutineCountdown;

    private void Awake()
    {
        arrayTest = GameObject.Find("GameManager").GetComponent<ArrayTest>();
        objectFollower = GetComponent<SplineFollower>();
        backgroundManager = GameManager.GetComponent<BackgroundManager>();
        // Keeps the inspector's starting speed; ActivateSlowdownBonus eases back to it and
        // ResetSpeeds snaps back to it.
        bonusLvlSpeed = valueStart;
        valueEnd = valueStart;
        coroutineCountdown = DifficultyManager.coroutineCountdown;
    }

    private void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        colliderT = true;
        // Only a mainframe object touching a collider tagged "StopMainframe" after game over sends
        // event 5 to BackgroundManager.
        if (mainframe == true && other.gameObject.CompareTag("StopMainframe") && arrayTest.gameOver == true)
        {
            backgroundManager.BackgroundGameEvents(5);
        }
    }

    public void ObjectStates(int action)
    {
        switch (action)
        {
        case 1:
            ActivateObject();
            break;
        case 2:
            MoveBack();
            break;
        case 3:
            Wait();
            break;
        case 4:
            ResetPosition();
            break;
        default:
            break;
        }
    }

    void ActivateObject()
    {
        objectFollower.direction = Spline.Direction.Forward;
        objectFollower.autoFollow = true;
    }

    void ResetPosition()
    {
        if(resets == true)
        {
            objectFollower.SetDistance(1f);
        }
        else
        {
            return;
        }
    }

    public void MoveBack()
    {
        if(returns == true)
        {
            objectFollower.direction = Spline.Direction.Backward;
        }
        else
        {
            return;
        }
    }

    public void Wait()
    {
        objectFollower.autoFollow = false;
    }

    public void IncreaseDifficultyLvl()
    {
        // The target builds on the current speed, possibly mid-transition: valueStart 5 and
        // additionValue 2 give 7.
        valueEnd = valueStart + additionValue;
        StartCoroutine(numberMovement(valueStart,valueEnd));
        CoroutineActive = true;
    }

    public void ActivateSlowdownBonus()
    {
        valueEnd = bonusLvlSpeed;
        StartCoroutine(numberMovement(valueStart, valueEnd));
    }

    public void ResetSpeeds()
    {
        // Stops any running transition so it cannot overwrite followSpeed after the reset.
        StopAllCoroutines();
        CoroutineActive = false;
        valueStart = bonusLvlSpeed;
        objectFollower.followSpeed = bonusLvlSpeed;
    }

    IEnumerator numberMovement(float min, float max)
    {
        // Countdown falls by speedOfTransition per second: 3 at rate 1.5 lasts 2 seconds.
        while (coroutineCountdown > 0)
        {
            coroutineCountdown -= DifficultyManager.speedOfTransition * Time.deltaTime;

            // Closes a fraction of the remaining gap each frame, so speed approaches valueEnd
            // without necessarily reaching it before the countdown ends.
            valueStart = Mathf.Lerp(valueStart, valueEnd, (Time.deltaTime * DifficultyManager.speedOfTransition));

            objectFollower.followSpeed = valueStart;
            yield return null;
        }
        CoroutineActive = false;
        coroutineCountdown = DifficultyManager.coroutineCountdown;
    }
}
