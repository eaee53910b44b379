/*
 * A state machine behaviour holding an Animator field, with an empty Update method.
 */
using UnityEngine;

public class Anim : StateMachineBehaviour
{
    public Animator anim;

    void Update()
    {
        
    }
}
