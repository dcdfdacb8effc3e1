/*
 * Holds the ads switch and the game-over flag that other behaviours read.
 */
using UnityEngine;

public class ArrayTest : MonoBehaviour
{
    public bool Ads_Enabled;
    public bool gameOver;
}
