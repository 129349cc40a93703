using UnityEngine;

/// <summary>
/// Coin holder on the safe-room trigger beside Fobia: NumMoneda is the value of the coin carried
/// (0: none), and aux the banked score by which Fobia picks its death scene.
/// </summary>
public class CCoin : MonoBehaviour {
    public int NumMoneda;
    public int aux;

    // Banks the carried coin; Fobia clears NumMoneda on its next tick.
    void OnTriggerEnter(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            aux += NumMoneda;
        }
    }
}
