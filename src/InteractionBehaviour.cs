/*
 * Base for interaction actions. Interact does nothing here, and subclasses override it.
 */
using UnityEngine;

public class InteractionBehaviour : MonoBehaviour
{
    virtual public void Interact()
    {
    }
}
