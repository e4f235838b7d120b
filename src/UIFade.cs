/*
 * Shows a text message with a frame behind it. Start records each element's inspector alpha as the
 * target and hides both. SetText replaces the text and fades both in, then fades them out after a
 * delay. The frame's alpha is kept proportional to the text's by their starting ratio, so the two
 * move together. Calling SetText again cancels pending fades and restarts from the current alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFade : MonoBehaviour
{
    public Text text;
    public Image frame;
    
    private float textAlpha;
    private float frameAlpha;
    private float alphaScale;
    public float fadeSpeed;
    public float fadeOutDelay;

    // Start is called before the first frame update
    void Start()
    {
        textAlpha = text.color.a;
        frameAlpha = frame.color.a;
        text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
        frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0);
        // Ratio that keeps the frame in step with the text. For example, text 1.0 and frame 0.5
        // give 0.5, so text at 0.4 puts the frame at 0.2.
        alphaScale = frameAlpha / textAlpha;
    }

    public void SetText(string newText)
    {
        text.text = newText;
        FadeIn();
    }

    public void FadeIn()
    {
        // Cancels a running fade-in, fade-out or pending delay so a new message restarts the whole
        // cycle from the current alpha.
        StopAllCoroutines();    
        StartCoroutine(FadeInRoutine(text.color.a));
        StartCoroutine(FadeOutDelay());
    }

    IEnumerator FadeInRoutine(float alpha)
    {
        yield return new WaitForSeconds(0.05f);

        if (text.color.a >= textAlpha)
        {
            frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, frameAlpha);
            text.color = new Color(text.color.r, text.color.g, text.color.b, textAlpha);
        }
        else
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + Time.deltaTime * fadeSpeed);
            frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, text.color.a * alphaScale);
            StartCoroutine(FadeInRoutine(text.color.a));
        }
    }

    IEnumerator FadeOutDelay()
    {
        yield return new WaitForSeconds (fadeOutDelay);
        StartCoroutine(FadeOutRoutine(text.color.a));
    }

    IEnumerator FadeOutRoutine(float alpha)
    {
        yield return new WaitForSeconds(0.05f);

        if (text.color.a > 0)
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - Time.deltaTime*fadeSpeed);
            frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, text.color.a * alphaScale);
            StartCoroutine(FadeOutRoutine(text.color.a));
        }
        else
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
            frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0);
        }

    }
}
