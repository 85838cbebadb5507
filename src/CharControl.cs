using UnityEngine;

/// <summary>
/// The player: runs along its forward, turns at corners, jumps and slides on the manager's input.
/// </summary>
public class CharControl : MonoBehaviour
{
    public bool death = false;
    public Animation Anim;
    public float runVelocity = 25f;
    public float jumpSpeed = 8f;
    public float gravity = 20f;
    // Carries the motion; its vertical part falls with gravity, so a jump or the stairs' push act on it.
    public Vector3 moveDirection = Vector3.zero;

    private CharacterController controller;
    private bool inCorner;
    private float cornerX, cornerZ;

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        if (death)
        {
            return;
        }
        Vector3 run = transform.forward * runVelocity;
        moveDirection = new Vector3(run.x, moveDirection.y - gravity * Time.deltaTime, run.z);
        controller.Move(moveDirection * Time.deltaTime);
        if (controller.isGrounded)
        {
            moveDirection.y = 0f;
        }
    }

    public void enterCorner(float x, float z)
    {
        cornerX = x;
        cornerZ = z;
        inCorner = true;
    }

    public void exitCorner()
    {
        inCorner = false;
    }

    public void GetInputFromManager(string direction)
    {
        if (death)
        {
            return;
        }
        if ((direction == "Left" || direction == "Right") && inCorner)
        {
            // Turns on the corner's centre, once per corner.
            transform.position = new Vector3(cornerX, transform.position.y, cornerZ);
            transform.Rotate(0, direction == "Left" ? -90 : 90, 0);
            inCorner = false;
        }
        else if (direction == "Up" && controller.isGrounded)
        {
            moveDirection.y = jumpSpeed;
            Anim.Play("Jump");
        }
        else if (direction == "Down")
        {
            Anim.Play("Slide");
        }
    }
}
