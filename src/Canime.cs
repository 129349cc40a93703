/*
 * Drives the Animator's walking flag from the CharacterController's current speed, so the walk
 * animation follows actual movement.
 */
using UnityEngine;

public class Canime : MonoBehaviour {
    public Animator myanimator;
    protected CharacterController controladorPersonaje;

	void Start () {
        // Cached once here because OnAnimatorMove reads it on every animation pass.
        controladorPersonaje = GetComponent<CharacterController>();
    }

    void Update () {

    }

    public void OnAnimatorMove()
    {
        // Speeds below 1 unit per second count as standing; for example, 0.6 clears walking and
        // 1.2 sets it.
        if (controladorPersonaje.velocity.magnitude < 1)
        {
            myanimator.SetBool("walking", false);
        }
        else
        {
            myanimator.SetBool("walking", true);
        }
    }
}
