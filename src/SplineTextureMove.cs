/*
 * Scrolls the renderer's texture offset along y each frame, by direction times valueStart per
 * second. A coroutine eases valueStart toward valueEnd, paced by DifficultyManager's transition
 * speed and countdown. ResetSpeeds stops the easing and snaps back to the speed read in Awake.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Scrolls the texture of its object's renderer on command and eases its speed toward a target speed.
/// </summary>
public class SplineTextureMove : MonoBehaviour
{
    MeshRenderer textureRenderer;
    float direction = 1f;

    [Header("START SPEED VALUE")]
    public float valueStart;
    public float additionValue;
    /// <summary>
    /// valueStart as read in Awake (0.5 in GameScene); slowdown and reset return to it.
    /// </summary>
    float bonusLvlSpeed;

    float valueEnd;

    float coroutineCountdown;

    private void Awake()
    {
        textureRenderer = GetComponent<MeshRenderer>();
        bonusLvlSpeed = valueStart;
        valueEnd = valueStart;
        coroutineCountdown = DifficultyManager.coroutineCountdown;
    }

    private void Update()
    {
        Vector2 offset = textureRenderer.material.mainTextureOffset;
        textureRenderer.material.mainTextureOffset = new Vector2(offset.x, offset.y + direction * valueStart * Time.deltaTime);
    }

    /// <summary>
    /// 1 scrolls forward, 2 backward, 3 stops; other values do nothing.
    /// </summary>
    public void ObjectStates(int action)
    {
        switch (action)
        {
        case 1:
            direction = 1f;
            break;
        case 2:
            direction = -1f;
            break;
        case 3:
            direction = 0f;
            break;
        default:
            break;
        }
    }

    public void IncreaseDifficultyLvl()
    {
        // The target is taken from the current speed: 0.5 + 0.25 gives 0.75. A second rise during
        // the easing starts from the partly eased value.
        valueEnd = valueStart + additionValue;
        StartCoroutine(numberMovement());
    }

    public void ActivateSlowdownBonus()
    {
        valueEnd = bonusLvlSpeed;
        StartCoroutine(numberMovement());
    }

    public void ResetSpeeds()
    {
        StopAllCoroutines();
        valueStart = bonusLvlSpeed;
    }

    IEnumerator numberMovement()
    {
        while (coroutineCountdown > 0)
        {
            coroutineCountdown -= DifficultyManager.speedOfTransition * Time.deltaTime;
            // Each frame closes the fraction deltaTime × speedOfTransition of the remaining gap.
            // The speed nears valueEnd until the countdown, drained at that same rate, ends the
            // loop.
            valueStart = Mathf.Lerp(valueStart, valueEnd, (Time.deltaTime * DifficultyManager.speedOfTransition));
            yield return null;
        }
        coroutineCountdown = DifficultyManager.coroutineCountdown;
    }
}
