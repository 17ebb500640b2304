using UnityEngine;

/// <summary>
/// This drives the scientist while CameraFollow's scientist flag is true: A and D translate it,
/// Space jumps when grounded, and the animator receives Speed from the Horizontal axis plus a State
/// integer. While the robot has control, State is held at 3. Landing from above on a robot in
/// jump-pad mode launches the scientist upward with jumpPad velocity.
/// </summary>
public class S_Movement : MonoBehaviour
{
    public Animator anim;
    private Rigidbody rb;
    public bool isGrounded = true;

    public float speed = 5.0f;
    public float jumpForce = 5f;
    public float jumpPad = 10f;

    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }
    public void Update()
    {
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if(mainCamera.GetComponent<CameraFollow>().scientist == true)
        {
            PlayerMovement();
            float move_speed = Input.GetAxis("Horizontal");
            anim.SetFloat("Speed", move_speed);
        }
        else
        {
            anim.SetInteger("State", 3);
        }
    }
    public void OnCollisionEnter(Collision col)
    {
        // Standing on the robot also counts as ground.
        if(col.gameObject.tag == "Ground" || col.gameObject.name == "Button" || col.gameObject.tag == "Robot")
        {
            isGrounded = true;
        }
        if(col.gameObject.tag == "Robot")
        {
            GameObject robot = GameObject.FindGameObjectWithTag("Robot");
            if(robot.GetComponent<R_Movement>().modeSwitch)
            {
                Vector3 robotPosition = GameObject.FindGameObjectWithTag("Robot").transform.position;
                // The bounce happens only when the robot is below the scientist's pivot, and a
                // jumpPad of 10 is twice the default jumpForce of 5.
                if(robotPosition.y < gameObject.transform.position.y)
                {
                    rb.velocity = new Vector3(0, jumpPad, 0);
                    isGrounded = false;
                }
            }
        }
    }
    void PlayerMovement()
    {
        if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(-Vector2.right * speed * Time.deltaTime);
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
        if(isGrounded && Input.GetKey(KeyCode.Space))
        {
            rb.velocity = new Vector3(0, jumpForce, 0);
            isGrounded = false;
        }
        if(!isGrounded)
        {
            // Jump state 1 or 2 follows the sign of the previous frame's Speed, because Update
            // sets Speed after calling PlayerMovement.
            if(anim.GetFloat("Speed") >= 0)
                anim.SetInteger("State", 1);
            else
                anim.SetInteger("State", 2);
        }
        else
        {
            anim.SetInteger("State", 0);
        }
    }
}
