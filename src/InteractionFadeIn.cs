/*
 * Makes the sprite transparent as soon as the object wakes, then raises its alpha in 0.05-second
 * steps until it is fully opaque. StopFadeIn lets another script cancel this partway through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InteractionFadeIn : MonoBehaviour
{
    public float fadeInSpeed = 10f;
    Color spriteColor;

    void Awake()
    {
        spriteColor = gameObject.GetComponent<SpriteRenderer>().color;

        gameObject.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, 0f);
        StartCoroutine(FadeIn(0f));
    }

    public void StopFadeIn()
    {
        StopAllCoroutines();
    }

    IEnumerator FadeIn(float oldAlpha)
    {
        yield return new WaitForSeconds(0.05f);
        float newAlpha = oldAlpha;
        
        // Checks the next step first so alpha never overshoots. The last step snaps to exactly 1,
        // for example from 0.9 with a 0.17 step.
        if (newAlpha + Time.deltaTime * fadeInSpeed < 1f)
        { 
            newAlpha += Time.deltaTime * fadeInSpeed;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, newAlpha);
            StartCoroutine(FadeIn(newAlpha)); 
        }
        else { 
            gameObject.GetComponent<SpriteRenderer>().color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, 1f); 
        }
    }
}
