/*
 * Tests four behaviours that react to the camera, touches and named objects. A character walks to
 * the point tapped on a plane, an object turns toward a named target, a tap toggles an animation's
 * speed, and an object moves under the camera and back. Taps reach the scene as Engine.Frame
 * touches. They become rays cast from the camera through the screen pixel into box colliders.
 */
using UnityEngine;
using Xunit;

/*==============================================================================
@file 
    MotionTests.cs

@brief
    Tap to move, face by name, tap to pause and resume, attach to camera.

==============================================================================*/
public class MotionTests : SceneTest
{
    [Fact]
    public void TapOnThePlaneWalksTheCharacterThereFacingIt()
    {
        // The camera sits 10 above the plane, turned to look straight down, so the centre pixel
        // (384, 512) casts its ray onto the origin.
        Camera("ARCamera", new Vector3(0, 10, 0), new Vector3(90, 0, 0));
        GameObject character = new GameObject("Character");
        // The character starts 5 from the origin, since offsets of 3 and 4 give a distance of 5.
        character.transform.position = new Vector3(3, 0, 4);
        character.AddComponent<Animation>().AddClip("idle", 100);
        character.animation.AddClip("walk", 100);
        ARCharacterController controller = character.AddComponent<ARCharacterController>(c =>
        {
            c.idleAnimationName = "idle";
            c.moveAnimationName = "walk";
            c.movementSpeed = 5;
            c.rotationSpeed = 100;
        });
        // The plane spans x and z from -3 to 3, with its top 0.05 above y 0.
        GameObject plane = Box("Plane", null, new Vector3(0, 0, 0), new Vector3(6, 0.1f, 6));
        plane.AddComponent<ARCharacterControllerRaycastPlane>(p => p.characterController = controller);
        Engine.Frame(Frame);
        Assert.True(character.animation.IsPlaying("idle"));

        // The screen's corner looks past the plane.
        Engine.Frame(Frame, new Touch(0, 0, TouchPhase.Began));
        // From pixel (0, 0), the ray leans tan 30° ≈ 0.577 one way and 0.577 × 768 / 1024 ≈ 0.433
        // the other. Ten below the camera it lands about 4.3 and 5.8 from the centre, outside the
        // plane's half size of 3, so nothing is hit and the character stays put.
        Engine.Frame(Frame);
        Assert.Equal("(3.0, 0.0, 4.0)", character.transform.position.ToString());
        Assert.True(character.animation.IsPlaying("idle"));

        // The centre pixel hits the plane at the origin, which starts the walk.
        Engine.Frame(Frame, new Touch(384, 512, TouchPhase.Began));
        Engine.Frame(Frame);
        Assert.True(character.animation.IsPlaying("walk"));
        // After 40 frames of 0.1, the walk is expected to have reached the origin and gone back to
        // idle.
        for (int frame = 0; frame < 40; frame++)
        {
            Engine.Frame(Frame);
        }
        Assert.Equal("(0.0, 0.0, 0.0)", character.transform.position.ToString());
        // Walking from (3, 0, 4) to the origin faces along (-3, 0, -4); atan2(-3, -4) is -143.13°,
        // reported as 216.87°.
        Assert.Equal(216.87f, character.transform.rotation.eulerAngles.y, 0.01f);
        Assert.True(character.animation.IsPlaying("idle"));
        Assert.False(character.animation.IsPlaying("walk"));
    }

    [Fact]
    public void FacesTheNamedObjectWithTheLockedAxisKeptAndTheOffsetAdded()
    {
        // Seen from the sign at the origin, the target at (10, 5, 10) lies at yaw atan2(10, 10) =
        // 45°, and the offset of 180 makes 225. With y locked, the height of 5 adds no tilt, so x
        // stays 0.
        new GameObject("Target").transform.position = new Vector3(10, 5, 10);
        GameObject sign = new GameObject("Sign");
        sign.AddComponent<AlwaysFaceByName>(f =>
        {
            f.objectName = "Target";
            f.lockYAxis = true;
            f.rotationOffset = new Vector3(0, 180, 0);
        });
        Engine.Frame(Frame);
        Engine.Frame(Frame);
        Assert.Equal("(0.0, 225.0, 0.0)", sign.transform.localEulerAngles.ToString());
    }

    [Fact]
    public void TapPausesAndResumesTheAnimationOnlyWhileTheCameraIsActive()
    {
        // The camera at z -10 faces along +z, so the centre pixel's ray hits the model's unit box
        // at the origin.
        GameObject camera = Camera("ARCamera", new Vector3(0, 0, -10), new Vector3(0, 0, 0));
        GameObject model = Box("Model", null, new Vector3(0, 0, 0), new Vector3(1, 1, 1));
        model.AddComponent<Animation>().AddClip("spin", 100);
        model.AddComponent<AnimationPauseUnpause>(p =>
        {
            p.AnimationObject = model;
            p.AnimationName = "spin";
        });
        model.animation.Play("spin");
        AnimationState spin = model.animation["spin"];
        Engine.Frame(Frame);

        Engine.Frame(Frame, new Touch(384, 512, TouchPhase.Began));
        // A touch that begins on the model sets the speed to 0.
        Assert.Equal(0, spin.speed);
        // Held, then two fingers: nothing more changes.
        Engine.Frame(Frame, new Touch(384, 512, TouchPhase.Stationary));
        Engine.Frame(Frame);
        Engine.Frame(Frame, new Touch(384, 512, TouchPhase.Began), new Touch(10, 10, TouchPhase.Began));
        Assert.Equal(0, spin.speed);
        // The empty frame lets the next touch begin anew, and that second tap sets the speed back
        // to 1.
        Engine.Frame(Frame);
        Engine.Frame(Frame, new Touch(384, 512, TouchPhase.Began));
        Assert.Equal(1, spin.speed);

        // Camera.main only finds cameras on active objects, so with the camera off the tap reaches
        // no camera and the speed stays 1.
        camera.active = false;
        Engine.Frame(Frame);
        Engine.Frame(Frame, new Touch(384, 512, TouchPhase.Began));
        Assert.Equal(1, spin.speed);

        // Re-enabling the model puts its speed back to 1, even after it was set to 0 by hand.
        spin.speed = 0;
        model.active = false;
        model.active = true;
        Assert.Equal(1, spin.speed);
    }

    [Fact]
    public void AttachesUnderTheCameraThenPutsTheObjectBackWhenDisabled()
    {
        GameObject camera = Camera("ARCamera", new Vector3(0, 0, -10), new Vector3(0, 0, 0));
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(5, 0, 0);
        GameObject logo = new GameObject("Logo");
        logo.transform.parent = target.transform;
        // The logo's world position starts at (6, 2, 3): the target's x of 5 plus the local (1, 2,
        // 3).
        logo.transform.localPosition = new Vector3(1, 2, 3);
        logo.AddComponent<Animation>().AddClip("pop", 100);
        GameObject attacher = new GameObject("Attacher");
        attacher.AddComponent<AttachToCamera>(a =>
        {
            a.ObjToAttach = logo;
            a.NameOfCamera = "ARCamera";
            a.AttachPosition = new Vector3(0, 0, 2);
            a.AnimateAfterAttach = true;
            a.ObjWithAnimation = logo;
            a.animationName = "pop";
        });
        // An object at the root of the scene is attached too.
        GameObject badge = new GameObject("Badge");
        badge.transform.position = new Vector3(4, 0, 0);
        GameObject badgeAttacher = new GameObject("BadgeAttacher");
        badgeAttacher.AddComponent<AttachToCamera>(a =>
        {
            a.ObjToAttach = badge;
            a.NameOfCamera = "ARCamera";
        });
        // The attaching is expected to be done within these three frames.
        for (int frame = 0; frame < 3; frame++)
        {
            Engine.Frame(Frame);
        }
        Assert.Same(camera.transform, logo.transform.parent);
        // AttachPosition (0, 0, 2) under the camera at z -10 lands at world (0, 0, -8).
        Assert.Equal("(0.0, 0.0, -8.0)", logo.transform.position.ToString());
        Assert.True(logo.animation.IsPlaying("pop"));
        Assert.Same(camera.transform, badge.transform.parent);

        // The parent setter keeps world positions, so getting (6, 2, 3) back means disabling also
        // restored the logo's old local position under the target.
        attacher.active = false;
        Assert.Same(target.transform, logo.transform.parent);
        Assert.Equal("(6.0, 2.0, 3.0)", logo.transform.position.ToString());
        badgeAttacher.active = false;
        // The badge goes back to the scene root at its old world position.
        Assert.Null(badge.transform.parent);
        Assert.Equal("(4.0, 0.0, 0.0)", badge.transform.position.ToString());
    }
}
