/*
 * Removes its own GameObject, either at once when the speed is zero or after fading its sprite's
 * alpha out in 0.05-second steps. Any running fade-in is stopped first so the two fades don't
 * fight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractionDelete : InteractionBehaviour
{
    Color spriteColor;
    public float fadeOutSpeed = 10f;

    public override void Interact()
    {
        spriteColor = gameObject.GetComponent<SpriteRenderer>().color;
        if (gameObject.GetComponent<InteractionFadeIn>())
        {
            gameObject.GetComponent<InteractionFadeIn>().StopFadeIn();
        }

        if (fadeOutSpeed != 0f)
        { StartCoroutine(FadeOut(spriteColor.a)); }
        else { gameObject.SetActive(false); }
    }

    IEnumerator FadeOut(float oldAlpha)
    {
        yield return new WaitForSeconds(0.05f);
        float newAlpha = oldAlpha;

        if (newAlpha > 0)
        {
            // Each step drops alpha by deltaTime × speed. At 60 fps and speed 10 that is about
            // 0.17, so full alpha takes six steps.
            newAlpha -= Time.deltaTime * fadeOutSpeed;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, newAlpha);
            StartCoroutine(FadeOut(newAlpha));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
