/*
 * Moves a spawned arrow left each frame and removes it after a fixed lifetime; touching anything
 * on the Player layer kills the player.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
    float counter;

    private PlayerScript player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
    }

    void Update()
    {
        transform.position -= new Vector3(8f * Time.deltaTime, 0f, 0f);
        counter += Time.deltaTime;

        // At 8 units per second, 2.3 seconds carries the arrow about 18.4 units before it is
        // removed.
        if (counter >= 2.3f) { Destroy(gameObject); counter = 0f; }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            player.Die();
        }
    }
}
