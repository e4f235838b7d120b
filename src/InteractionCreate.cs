/*
 * Interaction that activates the referenced object's GameObject, showing it in the scene.
 */
using UnityEngine;

public class InteractionCreate : InteractionBehaviour
{
    public InteractableObject createdObject;

    public override void Interact()
    {
        createdObject.gameObject.SetActive(true);
    }
}
