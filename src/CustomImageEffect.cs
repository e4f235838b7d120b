using UnityEngine;

[ExecuteInEditMode] // Es hace q el filtro comience a hacer efecto no importa q el play mode
public class CustomImageEffect : MonoBehaviour
{
    public Material EffectMaterial;

    private void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
        // With no material assigned, dst is left unwritten.
        if (EffectMaterial != null)
        {
            Graphics.Blit(src, dst, EffectMaterial);
        }
    }
}
