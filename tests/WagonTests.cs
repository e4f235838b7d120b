/*
 * Plays the wagon through Wagon.Command as a typed session would, and checks the line Look returns
 * or reads components directly for values between printed steps. Engine state is static, so each
 * test is built from scratch by the constructor, and the assembly attribute keeps tests from
 * running in parallel. Times are whole frames of 1/60 s: "wait 1" plays 60 frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's own scene from an empty one, as example/ does.
public class WagonTests
{
    /// <summary>
    /// Runs before each test. Clear must come first: Find returns the first active match, so old
    /// objects with the same names would be found instead of the new ones.
    /// </summary>
    public WagonTests()
    {
        Host.Clear();
        Wagon.Build();
        Host.Frame(1 / 60f);
    }

    /// <summary>
    /// Outputs of earlier commands are dropped, so only the last command's line is checked. With no
    /// commands this returns null.
    /// </summary>
    static string Do(params string[] commands)
    {
        string look = null;
        foreach (var command in commands) { look = Wagon.Command(command); }
        return look;
    }

    /// <summary>
    /// GameObject.Find returns null for an inactive or unknown name, so this throws.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void ClickRunsTheInteractionAndNothingWithout()
    {
        var look = Wagon.Look();
        // Door has no InteractionClickable, so clicking it must leave the line unchanged.
        Assert.Equal(look, Do("click Door"));
        Assert.NotEqual(look, Do("click Bottle"));
    }

    [Fact]
    public void BriefcaseOpens()
    {
        // Debug.Log writes through Console, so redirecting Console captures the briefcase's
        // message.
        var output = new StringWriter();
        Console.SetOut(output);
        Do("click Briefcase");
        Assert.Contains("Opening Briefcase", output.ToString());
    }

    [Fact]
    public void BottleBlursUntilQuit()
    {
        // Each click adds Build's alcoholAmount of 0.25, giving 0.25 and then 0.50.
        Assert.Contains("screen Blur 0.25", Do("click Bottle"));
        Assert.Contains("screen Blur 0.50", Do("click Bottle"));
        Assert.Contains("screen Blur 0.00", Do("quit"));
    }

    [Fact]
    public void ScreenIsDrawnThroughTheMaterialOrLeftUnwritten()
    {
        Assert.Contains("screen Blur 0.00", Wagon.Look());
        Find<CustomImageEffect>("Main Camera").EffectMaterial = null;
        // Six frames run without a material, and the blit target must then read as unwritten.
        Assert.Contains("screen unwritten", Do("wait 0.1"));
    }

    [Fact]
    public void NoteFadesInThenOut()
    {
        Assert.Contains("popup \"\" 0.00 0.00", Wagon.Look());
        // One second after the click the text is at full alpha and the frame at 0.5. Three seconds
        // later both are back to 0.
        Assert.Contains("1.00 0.50", Do("click Note", "wait 1"));
        Assert.Contains("\" 0.00 0.00", Do("wait 3"));
    }

    [Fact]
    public void NoteSetAgainWhileFadingOutFadesInFromItsAlpha()
    {
        var text = Find<UnityEngine.UI.Text>("PopUp");
        var frame = Find<UnityEngine.UI.Image>("PopUp");
        // At 2.3 s the text is mid fade-out. A new click must rise from that alpha, with the frame
        // following at half the text's alpha.
        Do("click Note", "wait 2.3");
        var alpha = text.color.a;
        Assert.InRange(alpha, 0.1f, 0.9f);
        Do("click Note", "wait 0.05");
        Assert.True(text.color.a > alpha);
        Assert.Equal(text.color.a * 0.5f, frame.color.a, 4);
        Assert.Contains("1.00 0.50", Do("wait 1"));
    }

    [Fact]
    public void DrawerFadesTheKeyIn()
    {
        Assert.Contains("Key 0.00", Do("click Drawer"));
        Assert.Contains("Key 1.00", Do("wait 0.5"));
    }

    [Fact]
    public void TrashFadesOutThenHides()
    {
        Assert.Contains("Trash 1.00", Do("click Trash"));
        Assert.Contains("Trash hidden", Do("wait 0.5"));
    }

    [Fact]
    public void DeleteAtSpeedZeroHidesAtOnce()
    {
        Find<InteractionDelete>("Trash").fadeOutSpeed = 0;
        Assert.Contains("Trash hidden", Do("click Trash"));
    }

    [Fact]
    public void DeleteStopsARunningFadeIn()
    {
        // 0.12 s is 7 frames, so the Key is partly faded in. The loop runs until the delete hides
        // it and fails if the alpha ever rises.
        Do("click Drawer", "wait 0.12");
        var key = GameObject.Find("Key");
        key.AddComponent<InteractionDelete>().fadeOutSpeed = 2;
        float alpha = key.GetComponent<SpriteRenderer>().color.a;
        Assert.True(alpha > 0);
        key.GetComponent<InteractionDelete>().Interact();
        while (key.activeSelf)
        {
            Host.Frame(1 / 60f);
            Assert.True(key.GetComponent<SpriteRenderer>().color.a <= alpha);
            alpha = key.GetComponent<SpriteRenderer>().color.a;
        }
    }

    [Fact]
    public void CameraPansAndStopsAtBothBounds()
    {
        // Near the right edge the camera reaches x 3 after 18 frames. It stops at 6 with only "<"
        // shown, and at -6 with only ">".
        Assert.Contains("camera x 3.00", Do("mouse 1915", "wait 0.3"));
        Assert.Contains("camera x 6.00 | arrows < ", Do("wait 1"));
        Assert.Contains("camera x -6.00 | arrows > ", Do("mouse 5", "wait 2"));
    }

    [Fact]
    public void KeyOnDoorMovesToTheNextWagonForGood()
    {
        // From -4 the move rounds one step short of 6, and must still end.
        Do("click Drawer", "mouse 5", "wait 0.4", "mouse 960");
        Assert.Contains("camera x 6.00 | arrows > ", Do("use Key Door", "wait 1.2"));
        Assert.Contains("camera x 6.00", Do("mouse 5", "wait 1"));
    }

    [Fact]
    public void UseFiresTheEntriesOfThatObject()
    {
        var look = Wagon.Look();
        // Trash has no InteractableObject to match the Door's entry, so nothing changes. The Key's
        // move shows only after frames are played.
        Assert.Equal(look, Do("use Trash Door"));
        Assert.Contains("camera x 0.00", Do("click Drawer", "use Key Door"));
        Assert.DoesNotContain("camera x 0.00", Do("wait 0.5"));
    }

    [Fact]
    public void UseFiresNothingUnmappedAndEveryEntryMapped()
    {
        var door = Find<InteractableObject>("Door");
        var drunk = new InteractionMap { otherObject = door, resultingInteraction = Find<InteractionGetDrunk>("Bottle") };
        // Door's only entry wants the Key, so using Door on itself fires nothing. Listing an entry
        // twice fires it twice: 0.25 + 0.25 gives 0.50.
        Assert.Equal(Wagon.Look(), Do("use Door Door"));
        door.interactions = new List<InteractionMap> { drunk, drunk };
        Assert.Contains("screen Blur 0.50", Do("use Door Door"));
    }

    [Fact]
    public void ExitLoadsVictory()
    {
        Assert.Contains("scene 2", Do("click Exit"));
    }

    [Fact]
    public void MenuButtonLoadsItsScene()
    {
        Assert.Contains("scene 1", Do("button 1"));
    }
}
