/*
 * Drives the two hook components only through SendMessage with a method name and one argument. The
 * first component takes GameObjects, and the second takes names that it looks up, even for objects
 * that are inactive. Each test checks the results through the active flags, particle state, the
 * last opened URL and the list of recorded requests. The shared base constructor clears that list
 * before every test.
 */
using UnityEngine;
using Xunit;

/*==============================================================================
@file 
    HookTests.cs

@brief
    Animation hooks on objects and by name, called by message as an
    animation event calls them.

==============================================================================*/
public class HookTests : SceneTest
{
    /// <summary>
    /// The door gets a child so the assertions can tell whether switching an object reaches its
    /// children as well.
    /// </summary>
    private static GameObject Door(Transform parent)
    {
        GameObject door = new GameObject("Door");
        door.transform.parent = parent;
        new GameObject("Handle").transform.parent = door.transform;
        return door;
    }

    [Fact]
    public void HooksOnObjectsSwitchTheObjectAndOpenSitesAndVideos()
    {
        GameObject door = Door(null);
        AnimationHooks hooks = new GameObject("Model").AddComponent<AnimationHooks>();
        // The object itself is the message argument here, where the second component is sent a
        // name instead.
        hooks.SendMessage("ObjDisable", door);
        Assert.False(door.active || door.transform.GetChild(0).gameObject.active);
        hooks.SendMessage("ObjEnable", door);
        Assert.True(door.active && door.transform.GetChild(0).gameObject.active);

        // The external site goes to Application.openedURL and adds nothing to the request list,
        // which ends with exactly the three entries from the calls after it.
        hooks.SendMessage("OpenSiteExternal", "http://example.com/car");
        Assert.Equal("http://example.com/car", Application.openedURL);
        hooks.SendMessage("OpenSiteInternal", "http://example.com/price");
        hooks.SendMessage("PlayVideoWithControls", "tour.mp4");
        hooks.SendMessage("PlayVideoHideControls", "intro.mp4");
        Assert.Equal(new[] { "In-app browser opens http://example.com/price",
            "Full-screen video tour.mp4 with controls", "Full-screen video intro.mp4 without controls" },
            DaqriUtils.Requests);
    }

    [Fact]
    public void HooksByNameFindInactiveChildrenAndSwitchParticles()
    {
        // Door sits under Room, so the lookup by name has to search below the scene's root.
        GameObject door = Door(new GameObject("Room").transform);
        GameObject sparks = new GameObject("Sparks");
        sparks.AddComponent<ParticleSystem>();
        AnimationHooks2 hooks = new GameObject("Model").AddComponent<AnimationHooks2>();
        hooks.SendMessage("ObjDisable", "Door");
        Assert.False(door.active || door.transform.GetChild(0).gameObject.active);
        // Handle is inactive at this point, because its door was just disabled, and it is still
        // found; a name with no object gives null.
        Assert.Same(door.transform.GetChild(0).gameObject, AnimationHooks2.GameObjectHardFind("Handle"));
        Assert.Null(AnimationHooks2.GameObjectHardFind("Window"));
        hooks.SendMessage("ObjEnable", "Door");
        Assert.True(door.active && door.transform.GetChild(0).gameObject.active);

        hooks.SendMessage("PlayParticles", "Sparks");
        Assert.True(sparks.GetComponent<ParticleSystem>().isPlaying);
        hooks.SendMessage("StopParticles", "Sparks");
        Assert.False(sparks.GetComponent<ParticleSystem>().isPlaying);
        // Smoke names no object, and the call must return without throwing for the test to go on.
        hooks.SendMessage("PlayParticles", "Smoke");

        hooks.SendMessage("OpenSiteInternal", "http://example.com/price");
        hooks.SendMessage("PlayVideoHideControls", "intro.mp4");
        // Only the two calls below add to the list; the object and particle hooks add nothing.
        Assert.Equal(2, DaqriUtils.Requests.Count);
    }
}
