/*
 * Holds a blur amount and writes it to the camera effect's material whenever it starts, grows, or
 * is reset to zero on quit.
 */
using UnityEngine;

public class BlurManager : MonoBehaviour
{
    private Material shaderMaterial;
    public float blur;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named Main Camera carrying that component.
        shaderMaterial = GameObject.Find("Main Camera").GetComponent<CustomImageEffect>().EffectMaterial;
        UpdateShader();
    }

    void UpdateShader()
    {
        shaderMaterial.SetFloat("_Magnitude", blur);
    }

    public void IncreaseDrunk(float value)
    {
        blur += value;
        UpdateShader();
    }

    private void OnApplicationQuit()
    {
        blur = 0;
        UpdateShader();
    }
}
