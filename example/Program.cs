/*
 * Builds a scene in code from objects and components, plays it frame by frame through Engine.Frame
 * with scripted touches, and prints what each object ended up with. Each component's fields are
 * set by a lambda before the behaviour is woken, and every behaviour gets its Start in the first
 * played frame. Touches are either derived from ground points by At or given as raw pixels aimed
 * at the GUI.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/*==============================================================================
@file 
    Program.cs

@brief
    Does the engine's part for one scene, as a designer would build it in
    the editor, on the engine stand-in: plays a few seconds of frames with a
    handful of touches, then prints what the scene shows. The camera looks
    straight down on the ground, so the top of the screen is +z.

==============================================================================*/
SparkMgr.ContentFolder = Directory.CreateTempSubdirectory().FullName;
// Only the name matters: ARVideoPath compares each file name without its extension, here
// "trailer", with the key, which matches the video plane's videoKey.
File.WriteAllBytes(Path.Combine(SparkMgr.ContentFolder, "trailer.mp4"), new byte[0]);

// Creates a named object under parent, where null keeps it at the root, with a local position and
// scale, and adds a Collider only when asked.
GameObject Thing(string name, Transform parent, Vector3 position, Vector3 scale, bool collider)
{
    GameObject thing = new GameObject(name);
    thing.transform.parent = parent;
    thing.transform.localPosition = position;
    thing.transform.localScale = scale;
    if (collider)
    {
        thing.AddComponent<Collider>();
    }
    return thing;
}
Vector3 one = new Vector3(1, 1, 1);

GameObject arCamera = Thing("ARCamera", null, new Vector3(0, 20, 0), one, false);
arCamera.transform.localEulerAngles = new Vector3(90, 0, 0);
arCamera.AddComponent<Camera>();

GameObject character = Thing("Character", null, new Vector3(-2, 0, -6), one, false);
character.AddComponent<Animation>().AddClip("idle", 100);
character.animation.AddClip("walk", 100);
ARCharacterController controller = character.AddComponent<ARCharacterController>(c =>
{
    c.idleAnimationName = "idle";
    c.moveAnimationName = "walk";
    c.movementSpeed = 2.5f;
    c.rotationSpeed = 150;
});
GameObject target = Thing("ARTarget", null, new Vector3(0, 0, -4), new Vector3(8, 0.1f, 6), true);
target.AddComponent<ARCharacterControllerRaycastPlane>(p => p.characterController = controller);

GameObject videoPlane = Thing("VideoPlane", null, new Vector3(0, 0, 5), one, false);
// The renderer keeps its own copy of this array, so the screen material printed at the end is
// whatever sits in slot 1 of the renderer, not of this array.
videoPlane.AddComponent<Renderer>().materials = new Material[] { new Material { name = "Frame" }, new Material { name = "Screen" } };
ARVButtonType[] buttonTypes = { ARVButtonType.Play, ARVButtonType.Pause, ARVButtonType.Stop };
for (int index = 0; index < 3; index++)
{
    ARVButtonType type = buttonTypes[index];
    // The buttons sit at local x −2, 0 and 2 on the video plane and are named from the enum value,
    // for example PlayButton.
    Thing(type + "Button", videoPlane.transform, new Vector3(2 * index - 2, 0.5f, 0), new Vector3(1.5f, 0.1f, 1.5f), true)
        .AddComponent<ARVideoButton>(b => b.buttonType = type);
}
videoPlane.AddComponent<ARVideo1>(v => v.videoKey = "trailer");

GameObject sign = Thing("Sign", null, new Vector3(6, 0, 0), one, false);
sign.AddComponent<AlwaysFaceByName>(f => f.objectName = "ARCamera");

GameObject robot = Thing("Robot", null, new Vector3(-6, 0, 4), new Vector3(2, 2, 2), true);
// With frames of 0.1 s, the 1-second wave ends after 10 frames, and a clip queued behind it can
// then start; the 100-second clips outlast the whole run of 41 frames.
robot.AddComponent<Animation>().AddClip("wave", 1);
robot.animation.AddClip("spin", 100);
robot.AddComponent<AnimateOnEnableDisable>(a =>
{
    a.animator = robot.animation;
    a.animationSequence = true;
    a.onEnable = new[] { "wave", "spin" };
    a.onDisable = new string[0];
});
robot.AddComponent<AnimationPauseUnpause>(p =>
{
    p.AnimationObject = robot;
    p.AnimationName = "spin";
});
AnimationHooks hooks = robot.AddComponent<AnimationHooks>();
GameObject sparks = Thing("Sparks", robot.transform, new Vector3(0, 1, 0), one, false);
sparks.AddComponent<ParticleSystem>();
AnimationHooks2 hooks2 = sparks.AddComponent<AnimationHooks2>();

GameObject badge = Thing("Badge", target.transform, new Vector3(0, 1, 0), one, false);
Thing("Attacher", null, new Vector3(0, 0, 0), one, false).AddComponent<AttachToCamera>(a =>
{
    a.ObjToAttach = badge;
    a.NameOfCamera = "ARCamera";
    a.AttachPosition = new Vector3(0, -1, 3);
});

GameObject body = Thing("Body", null, new Vector3(6, 0, -6), one, false);
Material paint = new Material { name = "Paint", color = Color.grey };
body.AddComponent<Renderer>().materials = new Material[] { paint };
string[] art = { "topBar", "flag", "tag", "arrow", "bottomBar", "wheelOne", "wheelTwo", "paintBlack", "paintBlue", "paintRed", "paintGray", "generalInfo", "purchaseInfo" };
// Textures are made in the order of art, so the index assignments below depend on that order.
Texture[] textures = art.Select(name => new Texture { name = name }).ToArray();
body.AddComponent<ValviviaInterface>(v =>
{
    v.topBar = textures[0]; v.flagImage = textures[1]; v.tagImage = textures[2]; v.arrowImage = textures[3]; v.bottomBar = textures[4];
    v.wheelOne = textures[5]; v.wheelTwo = textures[6]; v.paintBlack = textures[7]; v.paintBlue = textures[8]; v.paintRed = textures[9];
    v.paintGray = textures[10]; v.generalInfo = textures[11]; v.purchaseInfo = textures[12];
    v.wheelOneObject = Thing("WheelA", body.transform, new Vector3(0, 0, 0), one, false);
    v.wheelTwoObject = Thing("WheelB", body.transform, new Vector3(0, 0, 0), one, false);
});

// A pixel above the world point, from the bottom left of the screen.
Touch At(float x, float z, TouchPhase phase)
{
    // The camera stands above the world origin, so (0, 0) lands at the screen centre (384, 512);
    // At(2, -4) gives about (472.7, 334.6).
    return new Touch((x / 8.66f + 1) * 384, (z / 11.547f + 1) * 512, phase);
}
void Frames(int count, params Touch[] touches)
{
    for (int frame = 0; frame < count; frame++)
    {
        // Only the first frame of a batch gets the touches, so each touch lasts a single
        // 0.1-second frame.
        Engine.Frame(0.1f, frame == 0 ? touches : new Touch[0]);
    }
}
Frames(3);
Frames(1, At(2, -4, TouchPhase.Began));
// Thirty frames give three seconds of play with no touches.
Frames(30);
Frames(1, At(0, 5, TouchPhase.Began));
Frames(1, At(0, 5, TouchPhase.Ended));
Frames(1, At(-6, 4, TouchPhase.Began));
// GUI.Button flips y, so 974 becomes 1024 − 974 = 50 pixels from the top, and 54 becomes 970, near
// the bottom.
Frames(1, new Touch(180, 974, TouchPhase.Ended));
Frames(1, new Touch(430, 54, TouchPhase.Ended));
Frames(2, new Touch(210, 54, TouchPhase.Ended));
// Runs the named method on every behaviour of the robot that defines it, and passes the string as
// its argument.
hooks.SendMessage("OpenSiteInternal", "https://example.com/price");
hooks2.SendMessage("PlayParticles", "Sparks");

Console.WriteLine();
Console.WriteLine("Character: at " + character.transform.position + ", facing " + character.transform.rotation.eulerAngles + ", walking " + character.animation.IsPlaying("walk"));
Console.WriteLine("Video: " + VideoManager.Instance.State + " " + VideoManager.Instance.Path + ", screen material " + videoPlane.GetComponent<Renderer>().materials[1].name);
Console.WriteLine("Sign: rotation " + sign.transform.rotation.eulerAngles);
Console.WriteLine("Robot: spin playing " + robot.animation.IsPlaying("spin") + " at speed " + robot.animation["spin"].speed + ", sparks playing " + sparks.GetComponent<ParticleSystem>().isPlaying);
Console.WriteLine("Badge: under " + badge.transform.parent.name + " at " + badge.transform.localPosition);
Console.WriteLine("Interface drew: " + string.Join(", ", GUI.drawn.Select(d => d.Value.name)));
// Reports A when the body's first child is active, and B otherwise.
Console.WriteLine("Body: " + paint.color + ", wheels " + (body.transform.GetChild(0).gameObject.active ? "A" : "B"));
