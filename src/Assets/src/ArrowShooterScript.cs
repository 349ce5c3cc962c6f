/*
 * Spawns an arrow prefab each time 1.3 seconds have built up while the player is within 38 units;
 * the timer pauses rather than resets while the player is farther away.
 */
using UnityEngine;

public class ArrowShooterScript : MonoBehaviour
{
    [SerializeField] private GameObject arrow;
    private float timer;

    private PlayerScript player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
    }

    void Update()
    {
        if (Vector3.Distance(transform.position, player.transform.position) <= 38.0f)
        {
            timer += Time.deltaTime;
        }

        if (timer >= 1.3f)
        {
            // The arrow appears 3 units to the left of the shooter, on the side the arrow travels
            // toward.
            Instantiate(arrow, new Vector3(transform.position.x - 3f, transform.position.y + .05f, transform.position.z), Quaternion.identity);
            timer = 0f;
        }
    }
}
