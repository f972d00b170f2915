using UnityEngine;

/*==============================================================================
@file 
    ARCharacterControllerRaycastPlane.cs

@brief
    Reads touch input and uses a ray-trace intersection to tell the associated
    ARCharacterController where to move. To use, attach both the
    ARCharacterController and ARCharacterControllerRaycastPlane scripts to
    an ARTarget with a Mesh Collider component. Make sure the ARCharacterController
    is attached to the parent ARTarget, not as a child of the mesh boundary.
    Then, drag the ARTarget object from the Hierarchy into the characterController
    variable in the ARCharacterControllerRaycastPlane in the Inspector.
    Additionally, flag which mesh will receive the Raycast input. You may
    tweak the motion of the character by changing the Movement Speed,
    Rotation Speed, Movement Margin of Error, and Rotation Margin of Error
    variables.

==============================================================================*/
public class ARCharacterControllerRaycastPlane : MonoBehaviour
{
    public ARCharacterController characterController;
    public int numberOfFingers = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // The ray is cast only when exactly numberOfFingers touches are down, and it always uses
        // the first touch.
        if (Input.touchCount == numberOfFingers)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                RaycastHit hit = new RaycastHit();
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray, out hit))
                {
                    // Hits on any other collider are ignored, so only this object's mesh accepts
                    // move taps.
                    if (hit.collider == transform.collider)
                    {
                        Vector3 movePoint = hit.point;
                        // MoveTo is private on the controller, so it is reached by message rather
                        // than by a direct call.
                        characterController.SendMessage("MoveTo", movePoint);
                    }
                }
            }
        }
	}
}
