/*
 * Empty StateMachineBehaviour; on an Animator state it overrides no callbacks.
 */
using UnityEngine;

public class playerMoving : StateMachineBehaviour
{
}
