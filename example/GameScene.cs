/*
 * Builds the game's scene in code, steps it frame by frame and reports its state as a line of
 * text. The constructor replaces the static GameObject.scene and resets Cameramover.multiplier, so
 * a GameScene must be made before any frames run, and making one discards the previous scene. Run
 * fills Input.held and calls Application.RunFrame once per frame. Play turns each input line into
 * a Run call or a quit, then prints Status unless Application.quit is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The host's part: the scene that Unity's editor would hold, built in code, and played.
public class GameScene
{
    public GameObject ball, camera, gameOver, span;
    public Text score, cameraText;
    public Button button;
    public int frames;

    public GameScene()
    {
        GameObject.scene = new();
        Cameramover.multiplier = 1.0f;
        ball = Add("ball");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Playercontroller>();
        // One Text serves as both the Score script's txt and the score field that Status prints.
        ball.AddComponent<Score>().txt = score = ball.AddComponent<Text>();
        gameOver = Add("game over");
        gameOver.SetActive(false);
        camera = Add("camera");
        camera.transform.position = new(0, 2, -3);
        var mover = camera.AddComponent<Cameramover>();
        mover.offset = new(0, 0, 2);
        mover.target = ball;
        mover.txt = cameraText = camera.AddComponent<Text>();
        mover.gameOverText = gameOver;
        button = Add("quit button").AddComponent<Button>();
        // Blank prefabs, as the art is missing, kept out of the scene.
        var spawner = Add("spawner").AddComponent<Roadspawner>();
        spawner.road1 = new("road1");
        spawner.road2 = new("road2");
        spawner.roadbroken = new("roadbroken");
        spawner.mountain1 = new("mountain1");
        span = Add("span");
        span.AddComponent<Roadspan>();
    }

    static GameObject Add(string name)
    {
        var added = new GameObject(name);
        GameObject.scene.Add(added);
        return added;
    }

    public void Run(int count, params KeyCode[] keys)
    {
        // This set is replaced on every call, so keys held in an earlier Run are released.
        Input.held = new(keys);
        for (int i = 0; i < count; i++, frames++)
        {
            Application.RunFrame();
        }
    }

    /// <summary>
    /// This matches by name prefix, so "road" counts road1, road2 and roadbroken objects with any
    /// suffix, while the prefabs themselves are not in the scene and are not counted.
    /// </summary>
    public IEnumerable<Transform> Laid(string prefab) => GameObject.scene.Where(o => o.name.StartsWith(prefab)).Select(o => o.transform);

    public string Status()
    {
        var at = ball.transform.position;
        var shown = gameOver.activeSelf ? " (shown)" : "";
        return $"frame {frames}  ball ({at.x:F2}, {at.y:F2}, {at.z:F2})  camera z {camera.transform.position.z:F2}"
            + $"  speed {Cameramover.multiplier:F4}  {score.text}  {cameraText.text}{shown}"
            + $"  span x {span.transform.position.x:F1}  roads {Laid("road").Count()}  mountains {Laid("mountain").Count()}";
    }

    static void Main() => Play(Console.In, Console.Out);

    // Each line: the keys held, then the frames to hold them for, 1 when none is given.
    public static void Play(TextReader input, TextWriter output)
    {
        var scene = new GameScene();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (line.Trim() == "quit")
            {
                scene.button.quit();
            }
            else
            {
                var keys = new List<KeyCode>();
                int frames = 1;
                // Any number on the line sets the frame count, and the last one wins. For example,
                // "w 3 5" holds W for 5 frames, and 0 or a negative count runs no frame but still
                // prints Status.
                foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    if (int.TryParse(word, out int number))
                    {
                        frames = number;
                    }
                    else if (Enum.TryParse(word, true, out KeyCode key))
                    {
                        keys.Add(key);
                    }
                    else
                    {
                        output.WriteLine("Unknown key: " + word);
                    }
                }
                scene.Run(frames, keys.ToArray());
            }
            if (Application.quit)
            {
                return;
            }
            output.WriteLine(scene.Status());
        }
    }
}
