/*
 * Swaps between two renderers: the start swap shows the platform and hides the floor sprite, and
 * the end swap reverses it.
 */
using UnityEngine;

public class FloorSpriteSwap : MonoBehaviour {

    public GameObject platformOne;
    public GameObject floorSprite;
    MeshRenderer platform;
    MeshRenderer floorRenderer;

    public GameObject floorLight;
    Light floorLig;

    void Start()
    {
        // Renderers are cached here, so the swap methods need Start to have run first.
        platform = platformOne.GetComponent<MeshRenderer>();
        floorRenderer = floorSprite.GetComponent<MeshRenderer>();
    }

    void Update()
    {
    }

    public void StartFloorSpriteSwap()
    { 
        platform.enabled = true;
        floorRenderer.enabled = false;
    }

    public void EndFloorSpriteSwap()
    {
        platform.enabled = false;
        floorRenderer.enabled = true;
    }
}
