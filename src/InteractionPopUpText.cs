/*
 * Interaction that shows its stored text through the referenced UI fade panel.
 */
using UnityEngine;

public class InteractionPopUpText : InteractionBehaviour
{
    public UIFade fadeScript;
    public string popUpText;

    public override void Interact()
    {
        fadeScript.SetText(popUpText);
    }
}
