/*
 * Sets a 2D body's velocity each physics step to plus or minus speed on each axis from the input
 * axes, and reports each axis direction (-1, 0 or 1) to the animator.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField] private float speed;
    [SerializeField] private Animator animator;

	private void FixedUpdate()
	{
		float moveHorizontal = Input.GetAxis("Horizontal");
		float moveVertical = Input.GetAxis("Vertical");
		Vector2 currSpeed = gameObject.GetComponent<Rigidbody2D>().velocity;

        float xSpeed = 0;
        // A direction is taken only if the body is not already moving the opposite way on that
        // axis. For example, pressing left while x velocity is positive gives 0 this step and
        // -speed on the next.
        if (moveHorizontal < 0 && currSpeed.x <= 0)
        {
            xSpeed = -speed;
            animator.SetInteger("DirectionX", -1);
        }
        else if (moveHorizontal > 0 && currSpeed.x >= 0)
        {
            xSpeed = speed;
            animator.SetInteger("DirectionX", 1);
        }
        else
        {
            animator.SetInteger("DirectionX", 0);
        }

        float ySpeed = 0;
        if (moveVertical < 0 && currSpeed.y <= 0)
        {
            ySpeed = -speed;
            animator.SetInteger("DirectionY", -1);
        }
        else if (moveVertical > 0 && currSpeed.y >= 0)
        {
            ySpeed = speed;
            animator.SetInteger("DirectionY", 1);
        }
        else
        {
            animator.SetInteger("DirectionY", 0);
        }


        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(xSpeed, ySpeed);
    }
}
