/*
 * Interaction that only writes a log message after the empty base call.
 */
using UnityEngine;

public class InteractionBriefcaseWithNote : InteractionBehaviour
{
    public override void Interact()
    {
        base.Interact();
        Debug.Log("Opening Briefcase");
    }
}
