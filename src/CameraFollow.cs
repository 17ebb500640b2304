/*
 * Q switches control between the scientist and the robot, and the camera follows whichever one is
 * active. Update flips the shared scientist flag, which S_Movement and R_Movement read each frame,
 * and reapplies the enable and constraint settings on every frame. LateUpdate then copies the
 * active character's position into target and places the camera at that position plus Offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public GameObject ScientistCam;
    public GameObject RobotCam;
    public Vector3 Offset;

    public bool scientist = true;
    // Start is called before the first frame update
    void Start()
    {
        ScientistCam.GetComponent<S_Movement>().enabled = true;
        RobotCam.GetComponent<R_Movement>().enabled = false;
        // Start freezes the robot completely, and the first Update then relaxes this to the
        // partial freeze set in ScientistActive.
        RobotCam.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Q))
        {
            if(scientist)
            {
                scientist = false;
                GameObject scientistObject = GameObject.FindGameObjectWithTag("Scientist");
                scientistObject.GetComponent<S_Movement>().anim.SetInteger("State", 3);
            }
            else
                scientist = true;
        }
        if(scientist)
            ScientistActive();
        else
            RobotActive();
    }
    private void LateUpdate()
    {
        if(scientist)
            target.position = new Vector3(ScientistCam.transform.position.x, ScientistCam.transform.position.y, ScientistCam.transform.position.z);
        else
            target.position = new Vector3(RobotCam.transform.position.x, RobotCam.transform.position.y, RobotCam.transform.position.z);

        // Because this runs in LateUpdate, the camera is placed after this frame's Update calls
        // have moved the characters.
        this.transform.position = target.position + Offset;
    }
    void ScientistActive()
    {
        RobotCam.GetComponent<R_Movement>().enabled = false;
        // The inactive character can still fall along y but cannot move in x or z or rotate.
        RobotCam.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
        ScientistCam.GetComponent<S_Movement>().enabled = true;
        ScientistCam.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    }
    void RobotActive()
    {
        ScientistCam.GetComponent<S_Movement>().enabled = false;
        ScientistCam.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
        RobotCam.GetComponent<R_Movement>().enabled = true;
        RobotCam.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    }
}
