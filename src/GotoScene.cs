/*
 * Loads the scene whose build index is passed in, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GotoScene : MonoBehaviour
{
    public void SceneSelect(int sceneID)
    {
        SceneManager.LoadScene(sceneID);
    }
}
