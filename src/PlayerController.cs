/*
 * Holds two tutorial flags that other behaviours set and read.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool tutorialEnabled = true;
    public bool tutCheck;
}
