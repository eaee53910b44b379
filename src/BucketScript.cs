/*
 * Turns the object smoothly toward the raw Horizontal/Vertical input direction on the ground plane
 * and sets the animator's "moving" bool while input is held. It only rotates the object and never
 * moves it.
 */
using UnityEngine;

public class BucketScript : MonoBehaviour
{
    public Animator anim;

    public float turnSmoothTime = 0.1f;
    float turnSmoothVelocity;

    // Start is called before the first frame update
    void Start()
    {
        anim.SetBool("moving", false);
    }

    // Update is called once per frame
    void Update()
    {
        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");

        Vector3 direction = new Vector3(horizontal, 0f, vertical).normalized;

        if (direction.magnitude >= 0.1f)
        {
            // Atan2(x, z) gives the yaw measured from +Z: input (1, 0) yields 90 degrees and (0,
            // 1) yields 0.
            float targetAngle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
            float angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref turnSmoothVelocity, turnSmoothTime);
            transform.rotation = Quaternion.Euler(0f, angle, 0f);

            anim.SetBool("moving", true);
        }
        else
        {
            anim.SetBool("moving", false);
        }
    }
}
