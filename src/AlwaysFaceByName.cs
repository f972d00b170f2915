using UnityEngine;

/*==============================================================================
@file 
    AlwaysFaceByName.cs

@brief
    Makes the associated object always face another object. It utilizes
    the object's name and finds it using the "GameObject.Find()". There are
    bools that lock the x, y, and z axis, and there is a vector3 field for
    rotation (euler angles) offset if the faced object is facing the wrong way.

==============================================================================*/
public class AlwaysFaceByName : MonoBehaviour {
    public string objectName;
    public bool lockXAxis, lockYAxis, lockZAxis;
    private Transform followObject;
    private float xVal, yVal, zVal;
    public Vector3 rotationOffset;

	// Use this for initialization
	void Start () {
        // Found once at start; the named object must exist then or Update fails every frame.
        followObject = GameObject.Find(objectName).transform;
	}
	
	// Update is called once per frame
	void Update () {
        // A locked axis takes this object's own coordinate, so it is not turned toward the target
        // on that axis.
        xVal = lockXAxis ? transform.position.x : followObject.position.x;
        yVal = lockYAxis ? transform.position.y : followObject.position.y;
        zVal = lockZAxis ? transform.position.z : followObject.position.z;

        transform.LookAt(new Vector3(xVal, yVal, zVal));
        // The offset is added after LookAt, so it is applied afresh each frame rather than piling
        // up.
        transform.localEulerAngles += rotationOffset;
	}
}
