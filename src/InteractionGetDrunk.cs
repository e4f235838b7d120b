/*
 * Interaction that adds its alcohol amount to the blur manager's blur value.
 */
using UnityEngine;

public class InteractionGetDrunk : InteractionBehaviour
{
    public BlurManager blur;
    public float alcoholAmount;

    public override void Interact()
    {
        base.Interact();
        blur.IncreaseDrunk(alcoholAmount);
    }
}
