/*
 * Counts Q key presses in testNumber and tests after each press whether the count is a multiple of
 * three; W resets it to zero.
 */
using UnityEngine;

public class ModuloTest : MonoBehaviour
{
    int testNumber;
    int resultNumber;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            testNumber = testNumber + 1;
            DoCalculation();
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            testNumber = 0;
        }
    }

    void DoCalculation()
    {
        if((testNumber % 3) == 0)
        {
            
        }
    }
}
