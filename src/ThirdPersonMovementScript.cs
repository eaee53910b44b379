/*
 * Moves a maze character in world space toward the raw input direction, turns it smoothly to face
 * that way and sets the animator's moving flag. Collectibles raise a counter. Touching the level
 * exit marks the near PNJ's quest as won if at least one collectible was picked up, then returns
 * to the dialog scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThirdPersonMovementScript : MonoBehaviour
{
    public CharacterController controller;
    public float speed = 6f;
    public float turnSmoothTime = 0.1f;
    public float gravity = -9.81f;
    public float groundDistance = 0.4f;

    public Transform groundCheck;
    public LayerMask groundMask;

    float turnSmoothVelocity;
    bool isGrounded;
    Vector3 velocity;

    public Text countText;
    public Text updateText;
    private int count;

    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim.SetBool("moving", false);
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        if (isGrounded && velocity.y < 0)
        {
            velocity.y = -2f;
        }

        velocity.y += gravity * Time.deltaTime;

        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");

        Vector3 direction = new Vector3(horizontal, 0f, vertical).normalized;
        
        if (direction.magnitude >= 0.1f)
        {
            float targetAngle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
            // SmoothDampAngle eases the yaw toward the target over about turnSmoothTime seconds,
            // taking the shorter way round, and keeps its rate in turnSmoothVelocity between
            // frames.
            float angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref turnSmoothVelocity, turnSmoothTime);
            transform.rotation = Quaternion.Euler(0f,angle, 0f);

            controller.Move(direction * speed * Time.deltaTime);
            anim.SetBool("moving", true);
        }
        else
        {
            anim.SetBool("moving", false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Collectible"))
        {
            other.gameObject.SetActive(false);
            count++;
            SetCountText();
        }

        if (other.gameObject.CompareTag("Level Exit"))
        {
            // StartingMaze false tells DialogInit the player is back from a maze, so it shows the
            // success or retry text instead of the quest offer.
            GameState.StartingMaze = false;
            if(count > 0)
            {
                GameState.WonMaze = true;
                if (GameState.NearPNJ != null)
                {
                    GameState.QuestState[GameState.NearPNJ] = true;
                    // QuestsDone keeps completion order, which GetToyIndex uses as the ToyIndex
                    // key; for example, sitting then coffee gives toy 4.
                    GameState.QuestsDone.Add(GameState.NearPNJ);
                }
            }
            else
            {
                GameState.WonMaze = false;
            }
            SceneManager.LoadScene(GameState.DIALOG_SCENE);
        }
    }

    void SetCountText()
    {
        countText.text = "Pièce(s): " + count.ToString();
        if (count >= 1)
        {
            updateText.text = "Objet récupéré! Retourne en ville";
        }
    }
}
