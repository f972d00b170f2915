/*
 * Covers two components. One plays a list of clip names on an Animation when its object is
 * enabled, in sequence or all at once, and plays other names when the object is disabled. The
 * other draws tab and bottom-bar textures and answers taps. Animations are checked with IsPlaying.
 * The interface is checked by which texture references the GUI recorded as drawn, with taps sent
 * as ended touches.
 */
using UnityEngine;
using Xunit;

/*==============================================================================
@file 
    InterfaceTests.cs

@brief
    Animations on enable and disable, and the on-screen interface.

==============================================================================*/
public class InterfaceTests : SceneTest
{
    private static Animation Model(params string[] clips)
    {
        // Each clip is added with a second argument of 1, the same as the Engine.Frame(1) steps
        // the sequence test takes to move from one name to the next.
        Animation animation = new GameObject("Model").AddComponent<Animation>();
        foreach (string clip in clips)
        {
            animation.AddClip(clip, 1);
        }
        return animation;
    }

    private static GameObject Panel(Animation animator, bool sequence, bool crossFade)
    {
        GameObject panel = new GameObject("Panel");
        // The callback sets the fields, and the first name is already playing when Panel returns,
        // so the component acts on enable only after they are set.
        panel.AddComponent<AnimateOnEnableDisable>(a =>
        {
            a.animator = animator;
            a.animationSequence = sequence;
            a.crossFadeAnimations = crossFade;
            a.onEnable = new[] { "a", "b", "c" };
            a.onDisable = new[] { "close" };
        });
        return panel;
    }

    [Fact]
    public void InSequenceEachNamePlaysAfterTheOneBeforeAndDisablePlaysItsNames()
    {
        Animation model = Model("a", "b", "c", "close");
        GameObject panel = Panel(model, true, false);
        // Only the first name plays at once; each later step of 1 hands over to the next name.
        Assert.True(model.IsPlaying("a") && !model.IsPlaying("b") && !model.IsPlaying("c"));
        Engine.Frame(1);
        Assert.True(!model.IsPlaying("a") && model.IsPlaying("b") && !model.IsPlaying("c"));
        Engine.Frame(1);
        Assert.True(model.IsPlaying("c"));

        // Deactivating the panel is what starts the disable names.
        panel.active = false;
        Assert.True(model.IsPlaying("close"));
    }

    [Fact]
    public void InParallelEveryNameStartsAtOnceCrossFaded()
    {
        Animation model = Model("a", "b", "c", "close");
        Panel(model, false, true);
        // With animationSequence off, all three names start together, and cross-fading leaves each
        // of them playing.
        Assert.True(model.IsPlaying("a") && model.IsPlaying("b") && model.IsPlaying("c"));
    }

    /// <summary>
    /// Each checked texture is its own instance, since Drawn compares by reference.
    /// </summary>
    private readonly Texture arrow = new Texture(), flag = new Texture(), tag = new Texture(), bottomBar = new Texture();
    private readonly Texture generalInfo = new Texture(), purchaseInfo = new Texture();
    private readonly Material paint = new Material();

    private ValviviaInterface Interface(GameObject wheelOne, GameObject wheelTwo)
    {
        GameObject body = new GameObject("Body");
        body.AddComponent<Renderer>().materials = new Material[] { paint };
        return body.AddComponent<ValviviaInterface>(v =>
        {
            // The textures that no test checks share one new instance.
            v.topBar = v.wheelOne = v.wheelTwo = v.paintBlack = v.paintBlue = v.paintRed = v.paintGray = new Texture();
            v.arrowImage = arrow;
            v.flagImage = flag;
            v.tagImage = tag;
            v.bottomBar = bottomBar;
            v.generalInfo = generalInfo;
            v.purchaseInfo = purchaseInfo;
            v.wheelOneObject = wheelOne;
            v.wheelTwoObject = wheelTwo;
        });
    }

    // A tap that ends at a point given in GUI coordinates, down from the top of the screen.
    private static void Tap(float x, float y)
    {
        // Touch y counts from the bottom, so on the 1024-pixel screen Tap(180, 50) becomes a touch
        // at y 974.
        Engine.Frame(Frame, new Touch(x, Screen.height - y, TouchPhase.Ended));
    }

    private static bool Drawn(Texture texture)
    {
        // Each drawn entry pairs a rectangle with a texture; only the texture reference is
        // matched.
        return GUI.drawn.Exists(d => d.Value == texture);
    }

    [Fact]
    public void TopTabsOpenOnePanelAndHideTheOthers()
    {
        Interface(new GameObject("Wheel1"), new GameObject("Wheel2"));
        Engine.Frame(Frame);
        // Before any tap, the three tab images are drawn and the bottom bar is not.
        Assert.True(Drawn(arrow) && Drawn(flag) && Drawn(tag) && !Drawn(bottomBar));
        // Taps at x 180, 385 and 590 on row 50 open the bottom bar, the general information and
        // the purchase information in turn. Each tap hides the one before, and tapping the open
        // tab again closes it.
        Tap(180, 50);
        Assert.True(Drawn(bottomBar) && !Drawn(generalInfo) && !Drawn(purchaseInfo));
        Tap(385, 50);
        Assert.True(!Drawn(bottomBar) && Drawn(generalInfo) && !Drawn(purchaseInfo));
        Tap(590, 50);
        Assert.True(!Drawn(bottomBar) && !Drawn(generalInfo) && Drawn(purchaseInfo));
        Tap(590, 50);
        Assert.False(Drawn(purchaseInfo));
    }

    [Fact]
    public void BottomBarChoosesTheWheelAndPaintsTheBody()
    {
        GameObject wheelOne = new GameObject("Wheel1"), wheelTwo = new GameObject("Wheel2");
        // Showing the bottom bar directly lets its buttons take taps without first opening its
        // tab.
        Interface(wheelOne, wheelTwo).isBottomBarHidden = false;
        Engine.Frame(Frame);
        Assert.True(wheelOne.active && !wheelTwo.active);
        // Row 970 holds the bottom bar: x 90 and 200 pick the wheels, and 320 and 550 paint. The
        // wheel switch is checked after one more frame, while the paint colour is checked right
        // after the tap.
        Tap(200, 970);
        Engine.Frame(Frame);
        Assert.True(!wheelOne.active && wheelTwo.active);
        Tap(90, 970);
        Engine.Frame(Frame);
        Assert.True(wheelOne.active && !wheelTwo.active);
        Tap(320, 970);
        Assert.Equal(Color.black, paint.color);
        Tap(550, 970);
        Assert.Equal(Color.grey, paint.color);
    }

    [Fact]
    public void LayoutScalesWithTheScreensShortSide()
    {
        // The portrait screen has 1536 as its short side, twice the default width of 768, and the
        // first drawn rectangle spans that whole width.
        Screen.width = 1536;
        Screen.height = 2048;
        Interface(new GameObject("Wheel1"), new GameObject("Wheel2"));
        Engine.Frame(Frame);
        Assert.Equal(1536, GUI.drawn[0].Key.width);
        Assert.Equal(210, GUI.drawn[0].Key.height);
    }
}
