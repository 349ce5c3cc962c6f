/*
 * Hides a spike trap until the player comes within 3.3 units, then shows its sprite and enables
 * its collider, and hides both again once the player leaves; contact with the Player layer kills
 * the player.
 */
using UnityEngine;

public class SpikeScript : MonoBehaviour
{
    PlayerScript player;
    LogicScript logic;

    [SerializeField] private Collider2D spikeCollider;
    [SerializeField] private SpriteRenderer spriteRenderer;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();

        // The spike starts hidden and harmless, so the trap appears only when the player comes
        // near.
        spikeCollider.enabled = false;
        spriteRenderer.enabled = false;
    }

    void Update()
    {
        if (Vector2.Distance(transform.position, player.transform.position) <= 3.3f)
        {
            if (!spikeCollider.enabled)
            {
                spikeCollider.enabled = true;
                spriteRenderer.enabled = true;
                return;
            }
        }
        else
        {
            // Checking enabled first avoids setting both components on every frame.
            if (spikeCollider.enabled)
            {
                spikeCollider.enabled = false;
                spriteRenderer.enabled = false;
            }
        }        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            print("Spike hit player!");
            player.Die();
        }
    } 

}
