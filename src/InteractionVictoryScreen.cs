/*
 * Interaction that loads the scene with build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InteractionVictoryScreen : InteractionBehaviour
{
    public override void Interact()
    {
        SceneManager.LoadScene(2);
    }
}
