using UnityEngine;

public class ParticleTestScriptDemo : MonoBehaviour
{
    public GameObject orb;

    // Start is called before the first frame update
    void Start()
    {
        // The orb starts hidden; Q shows it and W hides it.
        orb.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            orb.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            orb.SetActive(false);
        }
    }
}
