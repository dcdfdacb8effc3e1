/*
 * Maps elapsed time to a 0–1 difficulty fraction, reaching 1 after one second.
 */
using UnityEngine;

public static class DifficultyScript {
    
    static float secondsToMaxDifficulty = 1f;

    public static float GetDifficultyPercent (float centralTime)
    {
        // For example, 0.5 gives 0.5, 3 gives 1, and negative times give 0.
        return Mathf.Clamp01(centralTime / secondsToMaxDifficulty);
    }
}
