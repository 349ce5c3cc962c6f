/*
 * Holds the game-over flag, shows the game-over UI, reloads the active scene on restart, and
 * scrolls the camera sideways to follow the player; PlayerScript calls GameOver once its health
 * reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogicScript : MonoBehaviour
{
    [SerializeField] private GameObject gameOverUI;
    [SerializeField] private GameObject cam;
    private float cameraSpeed;

    public bool GameIsOver { get; private set; }

    private PlayerScript player;

    public void GameOver()
    {
        GameIsOver = true;

        gameOverUI.SetActive(true);
    }

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
        // The camera's scroll speed is copied once, at start, from the player's speed.
        cameraSpeed = player.speed;
    }

    void LateUpdate()
    {
        float playerPosDif = player.transform.position.x - cam.transform.position.x;

        // The camera moves only once the player is at least 5.8 units away on x, and then at the
        // player's speed in the input direction, so the gap is kept rather than closed.
        if (playerPosDif <= -5.8f || playerPosDif >= 5.8f)
        {
            if (player.isMoving)
            {
                cam.transform.position = new Vector3(cam.transform.position.x + cameraSpeed * player.direction * Time.deltaTime, cam.transform.position.y, cam.transform.position.z);
            }
        }

    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
