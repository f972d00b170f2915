using UnityEngine;

/*==============================================================================
@file 
    ARCharacterController.cs

@brief
    Controls a character in an augmented reality world and pipes animation
    through to the Animation Component. Created to interface with 
    ARCharacterControllerRaycastPlane.

==============================================================================*/
public class ARCharacterController : MonoBehaviour
{
    public string idleAnimationName;
    public string moveAnimationName;
    public float movementSpeed = 1;
    public float rotationSpeed = 1;
    public float movementMarginOfError = .1f;
    public float rotationMarginOfError = .1f;
    private Vector3 movePosition;
    private Quaternion moveRotation;
    private bool moving;
    private bool rotating;
    private bool locked;

	// Use this for initialization
	void Start () {
        animation.Play(idleAnimationName);
	}
	
	// Update is called once per frame
	void Update () {
        if (!locked)
        {
            if (rotating)
            {
                // The turn is capped at rotationSpeed degrees per second.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, moveRotation, rotationSpeed * Time.deltaTime);

                // The angle left is compared, so headings either side of 0/360 degrees still match.
                if (Quaternion.Angle(transform.rotation, moveRotation) <= rotationMarginOfError)
                {
                    moving = true;
                    rotating = false;
                }
            }

            if (moving)
            {
                // The step is capped at movementSpeed units per second.
                transform.position = Vector3.MoveTowards(transform.position, movePosition, movementSpeed * Time.deltaTime);

                if (Vector3Comp(transform.position, movePosition, movementMarginOfError))
                {
                    animation.CrossFade(idleAnimationName);
                    moving = false;
                }
            }
        }
	}

    // Compares two Vector3s using an error margin.
    // Used for arrival
    private bool Vector3Comp(Vector3 a, Vector3 b, float epsilon)
    {
        // Each axis must lie within epsilon of the other vector; with epsilon 0.1, (1, 0, 0) and
        // (1.05, 0, 0.09) match.
        bool x = (a.x - epsilon <= b.x && b.x <= a.x + epsilon);
        bool y = (a.y - epsilon <= b.y && b.y <= a.y + epsilon);
        bool z = (a.z - epsilon <= b.z && b.z <= a.z + epsilon);
        return (x && y && z);
    }

    // Message sent from ARCharacterControllerRaycastPlane
    // Prepare motion from ray-trace hit
    private void MoveTo(Vector3 movePoint)
    {
        // Update skips all motion while locked, so the new target is never half-applied for a
        // frame.
        locked = true;
        // Any move in progress is cancelled; the character turns to face the new point before
        // walking.
        moving = false;
        if (!animation.IsPlaying(moveAnimationName))
        {
            animation.CrossFade(moveAnimationName);
        }

        // The target keeps the character's own height so it moves only across the plane and LookAt
        // never tilts it up or down.
        movePosition = new Vector3(movePoint.x, transform.position.y, movePoint.z);
        Vector3 direction = movePosition - transform.position;
        moveRotation = Quaternion.LookRotation(direction);
        
        rotating = true;
        locked = false;
    }
}
