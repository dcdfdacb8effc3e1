/*
 * Static difficulty settings; ResetDifficultyLvl zeroes only the level and leaves the tuning
 * values unchanged.
 */
using UnityEngine;

public static class DifficultyManager {

    public static int difficultyLvl;
    public static void ResetDifficultyLvl()
    {
        difficultyLvl = 0;
    }
	public static int increaseDifficulty = 5;
	public static float additionValue = 1f;
	public static float speedOfTransition = 1f;
	public static float coroutineCountdown = 4f;
}
