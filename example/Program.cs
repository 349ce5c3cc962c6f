// The host: level, keys and screen.
using System.Reflection;
using UnityEngine;
using static UnityEngine.SceneManagement.SceneManager;

public static class Program
{
    /// <summary>
    /// Set by Level whenever the scene builder runs; Play needs them, so a level must be loaded
    /// first.
    /// </summary>
    static GameObject cam, gameOverUI, player, spike;

    public static void Main()
    {
        scenes["Level"] = Level;
        LoadScene("Level");
        // One status line per input line, until ReadLine returns null at end of input.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Play(line));
    }

    public static string Play(string line)
    {
        var words = line.Split(' ');
        // Any other first word, such as wait or jump, sets the axis to 0 and so stops sideways
        // input.
        Input.horizontal = words[0] == "right" ? 1f : words[0] == "left" ? -1f : 0f;
        // Frame clears keyDown, so a jump counts only in the first of the frames run.
        if (words[0] == "jump") Input.keyDown = KeyCode.Space;
        if (words[0] == "restart" && gameOverUI.activeSelf) GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>().Restart();
        // The second word is a frame count, 1 by default: "right 50" runs 50 frames; 0 or less
        // runs none.
        for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--) Frame();
        var p = player.transform;
        // Clones keep the name Arrow, so shot arrows are counted; the prefab is out of the scene
        // list.
        return $"camera {cam.transform.position.x:0.00}, player {p.position.x:0.00} {p.position.y:0.00} facing {p.localScale.x}"
            + $" {player.GetComponent<SpriteRenderer>().sprite?.name}, Health {player.GetComponent<PlayerScript>().Health}"
            + (spike.GetComponent<SpriteRenderer>().enabled ? ", spike" : "") + $", arrows {objects.Count(o => o.name == "Arrow")}"
            + (gameOverUI.activeSelf ? ", game over" : "");
    }

    static void Level()
    {
        int ground = LayerMask.NameToLayer("Ground");
        cam = new GameObject("Main Camera");
        gameOverUI = new GameObject("Game Over UI");
        gameOverUI.SetActive(false);
        Set(new GameObject("Logic", typeof(LogicScript)) { tag = "Logic" }, "gameOverUI", gameOverUI, "cam", cam);
        player = new GameObject("Player", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Collider2D), typeof(PlayerScript))
            { tag = "Player", layer = LayerMask.NameToLayer("Player") };
        Set(player, "groundLayer", new LayerMask { value = 1 << ground }, "movingSprite", new Sprite { name = "moving" }, "idleSprite", new Sprite { name = "idle" });
        // At stores (0, -0.5) before parenting; the player sits at the origin, so this becomes a
        // local offset half a unit below it.
        At(new GameObject("Ground Collider"), 0f, -.5f).transform.parent = player.transform;
        // 70 wide at x 20, the ground spans -15 to 55 with its top at y -0.5.
        At(new GameObject("Ground", typeof(Collider2D)) { layer = ground }, 20f, -1f).GetComponent<Collider2D>().size = new(70f, 1f);
        spike = new GameObject("Spike", typeof(Collider2D), typeof(SpriteRenderer), typeof(SpikeScript));
        At(spike, 10f, 0f).GetComponent<Collider2D>().isTrigger = true;
        Set(spike, "spikeCollider", spike.GetComponent<Collider2D>(), "spriteRenderer", spike.GetComponent<SpriteRenderer>());
        var arrow = new GameObject("Arrow", typeof(Collider2D), typeof(ArrowScript));
        arrow.GetComponent<Collider2D>().isTrigger = true;
        objects.Remove(arrow); // a prefab, out of the scene
        Set(At(new GameObject("Arrow Shooter", typeof(ArrowShooterScript)), 40f, 0f), "arrow", arrow);
    }

    static GameObject At(GameObject obj, float x, float y)
    {
        obj.transform.position = new(x, y);
        return obj;
    }

    static void Set(GameObject obj, params object[] fields)
    {
        // Fields go in name, value pairs on the first MonoBehaviour; GetField finds only
        // non-public instance fields.
        var script = obj.GetComponent<MonoBehaviour>();
        for (int i = 0; i < fields.Length; i += 2)
            script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
    }
}
