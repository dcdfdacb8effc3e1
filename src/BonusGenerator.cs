/*
 * Decides when a bonus pickup appears on a spline. CheckProgressionLoop gates on the mainframe
 * loop count and the shared loop counter. SpawnBonusGenerator then makes three separate 50/50
 * rolls: whether to spawn, which of the two objects to show, and which side rotation to use.
 * ResetToDefault hides both objects and stops the follower.
 */
using Dreamteck.Splines;
using UnityEngine;

public class BonusGenerator : MonoBehaviour
{
    public BonusGeneratorTrigger bgTrigger;
    public SplineFollower splineFollower;
    public MainframeActionSelection mfActionSelection;
    public GameObject bgOrb;
    public GameObject bgSlowdown;

    private ObjectMovementSpeed objectMovementSpeed;

    /// <summary>
    /// Static, so one counter is shared by every BonusGenerator; this class reads it but never
    /// changes it.
    /// </summary>
    static public int numberOfLoops = 0;
    int spawnEvery = 3;

    public void CheckProgressionLoop()
    {
        // With spawnEvery 3, counts 0, 3 and 6 pass and 1, 2 and 4 do not.
        if (mfActionSelection.ProgressionLoopCount > 0 && numberOfLoops % spawnEvery == 0)
        {
            SpawnBonusGenerator();
        }        
    }

    private void SpawnBonusGenerator()
    {
        if(RandomSpawnChance())
        {
            // random spawn chance
            RandomBonusGeneratorType().gameObject.SetActive(true);
            splineFollower.autoFollow = true;
            RandomSideSelection();
        }
    }

    private bool RandomSpawnChance()
    {
        // The integer Random.Range excludes its upper bound, so this returns 0 or 1, giving a half
        // chance.
        int randomChance = Random.Range(0, 2);
        if (randomChance == 0)
            return true;

        return false;
    }

    private GameObject RandomBonusGeneratorType()
    {
        int randChance = Random.Range(0, 2);
        if (randChance == 0)
            return bgOrb;

        return bgSlowdown;
    }

    private void RandomSideSelection()
    {
        int randChance = Random.Range(0, 2);
        if(randChance == 0)
        {
            // setting the left rotation to the object
            splineFollower.motion.rotationOffset = new Vector3(-90, 0, 0);
        }
        else
        {
            splineFollower.motion.rotationOffset = new Vector3(-90, 180, 0);
        }
    }

    /// <summary>
    /// Leaves numberOfLoops and the rotation offset as they are.
    /// </summary>
    public void ResetToDefault()
    {
        bgSlowdown.SetActive(false);
        bgOrb.SetActive(false);
        splineFollower.autoFollow = false;
    }
}
