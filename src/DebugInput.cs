/*
 * Holds inspector references to mainframe prefabs and a mainframe object; its Start and Update do
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugInput : MonoBehaviour
{
    public List<GameObject> MainframePrefabs = new List<GameObject>();

    public GameObject mainframe;

    MainframeScript mainframeScript;
    MainframeActionSelection mainframeActionSelection;

    void Start()
    {

    }

    void Update()
    {

    }

}
