/*
 * Moves the player. FixedUpdate applies the jetpack impulse while Fire1 is held and eases
 * horizontal speed toward a ground or flying target. Update spawns the death collider, clamps
 * height between the floor and the ceiling, sets grounded and the animator triggers, and makes the
 * camera follow. The run state comes from PlayerStats.instance, so that object must exist. Init
 * returns the player to its starting position for a new run.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    static PlayerController _instance;

    public static PlayerController instance
    {
        get
        {
            return _instance;
        }
    }

	/// <summary>
	/// Read once in Awake into jetPackForceVector, so changes made later have no effect.
	/// </summary>
	public float jetPackForce;
    public float flyingMovementSpeed;
    public float groundMovementSpeed;
    public float flyingSpeedAccelerationTime;

    public float ceilingYPosition;
    public float floorYPosition;
    public float speed;

    public GameObject particle;
	public Animator anim;

    public Camera cam;
    public Transform deathCollider;

    Rigidbody2D rigidBody;
    public bool grounded;
    Vector2 jetPackForceVector;
    bool deathProcessed;
    GameObject deathColliderInstance;

    /// <summary>
    /// Captured in Start and restored by Init.
    /// </summary>
    public Vector3 initPlayerPosition;

    void Awake()
    {
        _instance = this;

        rigidBody = GetComponent<Rigidbody2D>();
        jetPackForceVector = new Vector2(0.0f, jetPackForce);
    }

    void Start()
	{
		initPlayerPosition = transform.position;
    }

    /// <summary>
    /// Removes any death collider left from the last death and stops all motion.
    /// </summary>
    public void Init()
    {
        deathProcessed = false;
        if (deathColliderInstance != null)
        {
            Destroy(deathColliderInstance);
        }
        transform.position = initPlayerPosition;
        rigidBody.velocity = Vector3.zero;
        deathProcessed = false;
    }

    void Update()
    {
        // ProcessDeath runs before LimitRobotPosition, so on the frame of death deathProcessed is
        // already true and the floor clamp is skipped.
        ProcessDeath();

        LimitRobotPosition();
        UpdateGrounded();

        // Keeps the camera ahead of the player by orthographicSize. For example, size 5 with the
        // player at x 20 puts the camera at x 25. y and z stay unchanged.
        cam.transform.position = new Vector3(transform.position.x + Camera.main.orthographicSize, Camera.main.transform.position.y, Camera.main.transform.position.z);
    }


    void FixedUpdate()
    {
        HandleJetpack();
    }
		
    void HandleJetpack()
    {
        bool dead = PlayerStats.instance.Dead();
        // GetButton reports that the button is held, so the impulse repeats on every physics step
        // while it is held.
        bool jetpackActive = Input.GetButton("Fire1");
        bool started = PlayerStats.instance.Started();
        jetpackActive = jetpackActive && !dead && started;

        if (jetpackActive)
        {
			particle.SetActive (true);

            rigidBody.AddForce(jetPackForceVector, ForceMode2D.Impulse);

        }
		else {
			particle.SetActive (false);
		}


        if (!dead && started)
        {
            Vector2 newVelocity = rigidBody.velocity;

            // This is the step per physics tick. For example, flying speed 10, ground speed 6,
            // fixedDeltaTime 0.02 and acceleration time 0.5 give 4 × 0.02 / 0.5 = 0.16, so the
            // 6-to-10 change takes 25 steps, which is 0.5 s.
            float accelerationVal = (flyingMovementSpeed - groundMovementSpeed) * Time.fixedDeltaTime / flyingSpeedAccelerationTime;

            float targetVelocity = grounded ? groundMovementSpeed : flyingMovementSpeed;
            newVelocity.x = Mathf.MoveTowards(newVelocity.x, targetVelocity, accelerationVal);
            rigidBody.velocity = newVelocity;
            // Mirrors the horizontal velocity set above for other code to read.
            speed = newVelocity.x;
        }
    }

    void LimitRobotPosition()
    {
        Vector3 newPosition = transform.position;
        Vector3 newVelocity = rigidBody.velocity;

        // Above the ceiling, the player is put back on it and upward velocity is zeroed.
        if (newPosition.y > ceilingYPosition)
        {
            newVelocity.y = 0.0f;
            newPosition.y = ceilingYPosition;
        }

        // Once death is processed, the floor clamp is off and the body can fall below the floor.
        if (PlayerStats.instance.Dead() && deathProcessed)
        {
            //Out of view for death animation
        }
        else
        {

            if (newPosition.y < floorYPosition)
            {
                newVelocity.y = 0.0f;
                newPosition.y = floorYPosition;
            }
        }

        transform.position = newPosition;
        rigidBody.velocity = newVelocity;
    }



    void UpdateGrounded()
    {
        // The player counts as grounded within 0.4 units of floorYPosition.
        grounded = Mathf.Abs(transform.position.y - floorYPosition) < 0.4;

        if (PlayerStats.instance.Started() && !PlayerStats.instance.Dead())
        {
			if (grounded)
            {
                // The triggers are set every frame while alive, so the animator gets Run or Fly on
                // each frame.
                anim.SetTrigger("Run");
            }
            else
            {
                anim.SetTrigger("Fly");
            }
        }
        if (PlayerStats.instance.Dead())
        {           
			anim.SetTrigger ("Dead");
        }
    }

    void ProcessDeath()
    {
        
        if (!deathProcessed && PlayerStats.instance.Dead())
        {           
            var deathCol = Instantiate(deathCollider);
            deathColliderInstance = deathCol.gameObject;

            var colliderPosition = deathCol.transform.position;
            // The death collider is placed at the player's current x.
            colliderPosition.x = transform.position.x;
            colliderPosition.y = -1.27f;

            deathCol.transform.position = colliderPosition;

            deathProcessed = true;
        }
    }

    /// <summary>
    /// PlayerStats.RevivePlayer calls this. Clearing deathProcessed turns the floor clamp back on.
    /// </summary>
    public void RevivePlayer()
    {
        deathProcessed = false;
        Destroy(deathColliderInstance);

    }
}
