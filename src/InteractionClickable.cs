/*
 * Runs the linked interaction when this object's collider is clicked.
 */
using UnityEngine;

public class InteractionClickable : MonoBehaviour
{
    public InteractionBehaviour interact;

    private void OnMouseDown()
    {
        interact.Interact();
    }
}
