/*
 * Interaction that tells the referenced camera to scroll one wagon right.
 */
using UnityEngine;

public class InteractionCameraMove : InteractionBehaviour
{
    public CameraControl cameraObj;

    public override void Interact()
    {
        cameraObj.MoveToNextWagon();
    }
}
