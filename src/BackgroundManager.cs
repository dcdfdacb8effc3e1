/*
 * Forwards numbered game events to arrays of background components set in the inspector. Each case
 * loops over one or two groups and makes the same call on every member, so all members of a group
 * stay in the same state or speed mode. BackgroundGameEvents sets states: actions 1 to 3 go to
 * both TexturesGroup and ObjectsGroup, 4 only to ObjectsGroup, and 5 only to MainframeGroup.
 * DifficultyEvents raises the level, applies the slowdown bonus or resets speeds, on textures and
 * objects only. Any other action number matches no case and does nothing.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{
    public SplineTextureMove[] TexturesGroup;
    /// <summary>
    /// MainframeGroup is reached only by action 5 of BackgroundGameEvents, so no DifficultyEvents
    /// case changes its speed.
    /// </summary>
    public ObjectMovementSpeed[] ObjectsGroup, MainframeGroup;

    private void Awake()
    {
    }

    private void Update()
    {
    }

    public void BackgroundGameEvents(int action)
    {
        switch (action)
        {
            case 1:
            // setting puzzle background to active values in case of some objects were in alterative state from previous states.

                foreach (SplineTextureMove t in TexturesGroup)
                {
                    t.ObjectStates(1);
                }

                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.ObjectStates(1);
                }

                break;
            // Cases 2 and 3 pass their own action number as the state, so the action and state
            // numbers match for these groups.
            case 2:
                foreach (SplineTextureMove t in TexturesGroup)
                {
                    t.ObjectStates(2);
                }

                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.ObjectStates(2);
                }
                break;
            case 3:
                foreach (SplineTextureMove t in TexturesGroup)
                {
                    t.ObjectStates(3);
                }

                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.ObjectStates(3);
                }
                break;
            // TexturesGroup is left out here, so textures keep whatever state they were last
            // given.
            case 4:
                // moving objects group game over movement
                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.ObjectStates(4);
                }
                break;
            // The mainframe receives state 3, not 5; only the action number differs from the state
            // it sets.
            case 5:
                // setting the mainframe object group to state 3
                foreach (ObjectMovementSpeed t in MainframeGroup)
                {
                    t.ObjectStates(3);
                }
                break;
        }
    }

    /// <summary>
    /// Speed changes go to textures and objects together, so both kinds of background stay in step.
    /// </summary>
    public void DifficultyEvents(int action)
    {
        switch (action)
        {
            case 1:
                // increase the speed difficulty level at lvl ups
                foreach (SplineTextureMove t in TexturesGroup)
                {
                    t.IncreaseDifficultyLvl();
                }

                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.IncreaseDifficultyLvl();
                }
                break;
            case 2:
                // activating the slowdown bonus on textures and objects
                foreach (SplineTextureMove t in TexturesGroup)
                {
                    t.ActivateSlowdownBonus();
                }

                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.ActivateSlowdownBonus();
                }
                break;
            case 3:
                // resetting to starting speed
                foreach (SplineTextureMove t in TexturesGroup)
                {
                    t.ResetSpeeds();
                }

                foreach (ObjectMovementSpeed t in ObjectsGroup)
                {
                    t.ResetSpeeds();
                }
                break;
        }
    }
}
