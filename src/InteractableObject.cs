/*
 * Pairs objects with behaviours. When asked to interact with another object, it runs every mapped
 * behaviour whose partner matches that object, so duplicate entries fire more than once.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractableObject : MonoBehaviour
{
    public List<InteractionMap> interactions;

    public void TryInteraction(InteractableObject otherObject)
    {
        for (int i = 0; i < interactions.Count; i++)
        {
            if (interactions[i].otherObject == otherObject)
            {
                interactions[i].resultingInteraction.Interact();
            }
        }
    }
}
[System.Serializable]
public class InteractionMap
{
    public InteractableObject otherObject;
    public InteractionBehaviour resultingInteraction;
}
