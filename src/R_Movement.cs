/*
 * A and D move the robot and Space makes it jump, but only while CameraFollow's scientist flag is
 * false, and E toggles a jump-pad mode. The mode and the airborne state are written to the
 * RobotState animator integer. The movement code reads that integer back to lock walking and
 * jumping while it is 2. S_Movement reads modeSwitch to decide whether to bounce the scientist.
 */
using UnityEngine;

public class R_Movement : MonoBehaviour
{
    public bool modeSwitch = false;

    private Vector3 moveDirection;
    private Rigidbody rb;
    public bool isGrounded = true;

    public float speed = 2.5f;
    public float jumpSpeed = 2.5f;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if(mainCamera.GetComponent<CameraFollow>().scientist == false)
            RobotMovement();
    }
    void OnCollisionEnter(Collision col)
    {
        // Landing on a Ground-tagged object or an object named Button re-enables jumping.
        if(col.gameObject.tag == "Ground" || col.gameObject.name == "Button")
        {
            isGrounded = true;
        }
    }
    void RobotMovement()
    {
        if(anim.GetInteger("RobotState") != 2) //not mode2
        {
             if (Input.GetKey(KeyCode.D))
            {
                transform.Translate(Vector2.right.normalized * speed * Time.deltaTime);
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
            if (Input.GetKey(KeyCode.A))
            {
                // Translate moves in local space, so after the -180 yaw the same right vector
                // moves the robot left.
                transform.Translate(Vector2.right.normalized * speed * Time.deltaTime);
                transform.eulerAngles = new Vector3(0, -180, 0);
            } 
        }
        if(anim.GetInteger("RobotState") != 2) //not mode2
        {
            if(isGrounded && Input.GetKey(KeyCode.Space))
            {
                rb.velocity = new Vector3(0, jumpSpeed, 0);
                isGrounded = false;
            }
        }
       if(Input.GetKeyDown(KeyCode.E))
       {
            if (modeSwitch)
                modeSwitch = false;
            else
                modeSwitch = true;
       }
       if(modeSwitch)
       {
            anim.SetInteger("RobotState", 2);
       }
       else
       {
            anim.SetInteger("RobotState", 0); 
       }
       // Being airborne overrides the mode and sets RobotState to 1 until the next ground contact.
       if(!isGrounded)
       {
            anim.SetInteger("RobotState", 1);
       }
    }
}
