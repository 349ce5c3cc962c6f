/*
 * Reads horizontal input, drives a Rigidbody2D's horizontal velocity, jumps when grounded, swaps
 * idle and moving sprites, and flips facing by mirroring the x scale. Health is a byte; Die or
 * falling to y -6.15 sets it to zero, after which Update marks the player dead and calls the logic
 * object's GameOver, and FixedUpdate zeroes the velocity.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    [field: SerializeField] public float speed { get; private set; } = 6f;
    [SerializeField] private float jumpForce = 14f;
    public Rigidbody2D rb { get; private set; }
    
    public float direction { get; private set; }
    public bool isMoving { get; private set; }
    private bool isFacingRight = true;

    public byte Health { get; private set; } = 100;

    private Transform groundCollider;
    private SpriteRenderer spriteRenderer;
    [SerializeField] private LayerMask groundLayer;

    private LogicScript logic;

    private bool isAlive = true;

    [SerializeField] private Sprite movingSprite;
    [SerializeField] private Sprite idleSprite;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        groundCollider = transform.Find("Ground Collider");
        spriteRenderer = GetComponent<SpriteRenderer>();

        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    void Update()
    {
        // GetAxisRaw gives -1, 0 or 1 with no smoothing; LogicScript reads direction and isMoving
        // to move the camera.
        direction = Input.GetAxisRaw("Horizontal");
        isMoving = direction != 0;

        if (isMoving && spriteRenderer.sprite != movingSprite && isAlive)
        {
            spriteRenderer.sprite = movingSprite;
        }
        else if (!isMoving && spriteRenderer.sprite != idleSprite && isAlive)
        {
            spriteRenderer.sprite = idleSprite;
        }

        if (Input.GetKeyDown(KeyCode.Space) && OnGround() && isAlive)
        {
            // Keeps the current horizontal velocity and replaces only the vertical one with
            // jumpForce.
            rb.linearVelocity = new Vector2(rb.linearVelocityX, jumpForce);
        }

        if (transform.position.y <= -6.15f)
        {
            Die(); 
        }

        if (Health <= 0)
        {
            isAlive = false;
            logic.GameOver();
        }

        Flip();
    }

    void FixedUpdate()
    {
        if (isAlive)
        {
            rb.linearVelocity = new Vector2(speed * direction, rb.linearVelocityY);
        } else 
        {
            rb.linearVelocity = Vector2.zero;
        }
        
        
    }

    void Flip()
    {
        if (isFacingRight && direction < 0f || !isFacingRight && direction > 0f)
        {
            if (isAlive)
            {
                isFacingRight = !isFacingRight;
                Vector3 localScale = transform.localScale;
                localScale.x *= -1f;
                transform.localScale = localScale;
            }
        }
    }

    bool OnGround()
    {
        // The player counts as grounded when any collider on groundLayer lies within 0.2 units of
        // the child named Ground Collider.
        return Physics2D.OverlapCircle(groundCollider.position, .2f, groundLayer);
    }

    public void TakeDamage(byte damage)
    {
        // Clamps at zero instead of wrapping: with Health 30 and damage 50 the result is 0, not
        // 236.
        Health = (byte)(damage >= Health ? 0 : Health - damage);
    }

    public void Die()
    {
        Health = 0;
    }
}
