/*
 * Runs the game from text commands on standard input. Engine.Start gets the menu builder as scene
 * 0 and the level builder as scenes 1 and 2. Each input line either clicks a named button method
 * or runs a number of frames, and one state line is printed after each command. The builders only
 * create and wire objects, and their scripts act when the engine sends them messages. State
 * reports the active texts and panels, the ball, the playing sounds and the saved prefs.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Loading index 1 or 2 builds the same layout; index 3 or more has no builder and is
        // reported as missing from the build.
        Engine.Start(Menu, Level, Level);
        string line;
        while (!Engine.Quit && (line = System.Console.ReadLine()) != null)
        {
            var words = line.Split(' ');
            if (words[0] == "click") Engine.Click(words[1]);
            // For example, wait 41 calls Step 41 times, which is 0.82 seconds of game time at
            // timeScale 1.
            if (words[0] == "wait") for (int i = int.Parse(words[1]); i > 0; i--) Engine.Step();
            System.Console.WriteLine(State());
        }
    }

    static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<MainManu>();
        menu.LevelText = new GameObject("LevelText").AddComponent<Text>();
        menu.LevelAnimator = new GameObject("LevelAnimator").AddComponent<Animator>();
        menu.PackageName = "com.example.ball";
        menu.MoreGameLink = "https://example.com/games";
        menu.ShopPanel = new GameObject("ShopPanel");
        menu.ShopPanel.SetActive(false);
        var sounds = new GameObject("Sounds");
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        // The three sources share one object, so GetComponent<AudioSource> on it gives
        // BackgroundMusic, the first one added.
        audio.BackgroundMusic = sounds.AddComponent<AudioSource>();
        audio.CoinSound = sounds.AddComponent<AudioSource>();
        audio.BallRollingSound = sounds.AddComponent<AudioSource>();
    }

    static void Level()
    {
        var camera = new GameObject("Camera").AddComponent<Animator>();
        new GameObject("TextMeshPro").AddComponent<TextMeshPro>();
        var ui = new GameObject("UI").AddComponent<UIManager>();
        ui.CoinText = new GameObject("CoinText").AddComponent<Text>();
        ui.GameoverPanel = new GameObject("GameoverPanel");
        ui.PausePanel = new GameObject("PausePanel");
        camera.Events["LevelEnd"] = ui.LevelComplete;
        new GameObject("GameManager").AddComponent<GameManager>().CoinParticle = new GameObject("CoinParticle");
        new GameObject("PlayerInput").AddComponent<PlayerInput>();
        new GameObject("Ball").AddComponent<Rigidbody>().gameObject.AddComponent<Player>();
        // Centre y -0.5 and height 1 put the top face at y 0, so the ball at the origin lies
        // inside this solid box and does not fall until it leaves x -5 to 5 or z -5 to 45.
        Box("Ground", new Vector3(0, -0.5f, 20), new Vector3(10, 1, 50));
        // Coins sit at z 3, 6 and 9, and each 1-unit trigger is entered once the ball's centre
        // reaches z 2.5, 5.5 or 8.5.
        for (int z = 3; z <= 9; z += 3) Box("Coin", new Vector3(0, 0, z), new Vector3(1, 1, 1)).gameObject.AddComponent<Rotator>().RotatorSpeed = 90;
        Box("Finish", new Vector3(0, 0, 15), new Vector3(10, 1, 1));
    }

    static Collider Box(string tag, Vector3 position, Vector3 size)
    {
        var collider = new GameObject(tag) { tag = tag, transform = { position = position } }.AddComponent<Collider>();
        collider.isTrigger = tag != "Ground";
        collider.size = size;
        return collider;
    }

    static string State()
    {
        var ball = Object.FindObjectsOfType<Player>().FirstOrDefault();
        var audio = AudioManager.Instance;
        var texts = Object.FindObjectsOfType<Text>().Select(t => t.text).Concat(Object.FindObjectsOfType<TextMeshPro>().Select(t => t.text));
        var panels = new[] { "ShopPanel", "GameoverPanel", "PausePanel" }.Where(p => GameObject.Find(p) != null);
        var sounds = new[] { (audio.BackgroundMusic, "music " + audio.BackgroundMusic.volume), (audio.CoinSound, "coin"), (audio.BallRollingSound, "rolling") }
            .Where(s => s.Item1.isPlaying).Select(s => s.Item2);
        return string.Join(" | ", "scene " + SceneManager.GetActiveScene().buildIndex, "texts: " + string.Join(", ", texts), "panels: " + string.Join(", ", panels),
            "ball " + (ball == null ? "none" : ball.transform.position), "sounds: " + string.Join(", ", sounds),
            $"saved Level {PlayerPrefs.GetInt("Level", 1)} Coin {PlayerPrefs.GetInt("Coin", 0)}");
    }
}
