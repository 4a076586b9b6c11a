using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start as a user would: quiz folders and PlayerPrefs in a temporary folder, one
/// command at a time, each giving the printed view.
/// </summary>
public class Play : IDisposable
{
    public readonly string folder = Directory.CreateTempSubdirectory("quizgame").FullName;
    public Game game;
    public string screen;

    /// <summary>
    /// Files as "path", "content" pairs under StreamingAssets/Quizzes.
    /// </summary>
    public Play(params string[] files)
    {
        for (int i = 0; i < files.Length; i += 2)
        {
            string path = Path.Combine(QuizzesPath, files[i]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, files[i + 1]);
        }
        Restart();
    }

    public string QuizzesPath => Path.Combine(folder, "StreamingAssets", "Quizzes");

    public string Restart()
    {
        UnityEngine.Random.InitState(7);
        UnityEngine.Application.persistentDataPath = Path.Combine(folder, "prefs");
        game = new Game(Path.Combine(folder, "StreamingAssets"));
        return screen = game.Screen();
    }

    public string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            screen = game.Run(command);
        }
        return screen;
    }

    /// <summary>
    /// From the main menu through Play, the quiz, the quiz type and the learning mode, if given.
    /// </summary>
    public string Open(string quiz, string quizType, string learningMode = null)
    {
        Do("click Play", "click " + quiz, "click " + quizType);
        return learningMode == null ? screen : Do("click " + learningMode);
    }

    public string[] Lines => screen.Split('\n');

    /// <summary>
    /// The text under the view's name: the question of a quiz view.
    /// </summary>
    public string Question => Lines[1];

    // Catch the answer: each frame steers the player by looking 80 frames ahead at the falling
    // answers (5 a frame, 100 by 20) and the player (6 a frame, 150 by 20): towards the lowest
    // wanted answer it can reach first, else clear of the others. Returns once the score, the
    // border, the question or the view changes, or after maxFrames.
    public string Catch(Func<string, bool> wanted, int maxFrames = 3000)
    {
        string state = State();
        for (int frame = 0; frame < maxFrames && State() == state; frame++)
        {
            Match player = Regex.Match(screen, @"player \((-?[\d.]+), (-?[\d.]+)\)");
            float playerX = float.Parse(player.Groups[1].Value);
            float playerY = float.Parse(player.Groups[2].Value);
            var falling = Regex.Matches(screen, @"falling (.*) \((-?[\d.]+), (-?[\d.]+)\)")
                .Select(m => (text: m.Groups[1].Value, x: float.Parse(m.Groups[2].Value), y: float.Parse(m.Groups[3].Value)))
                .Where(f => f.y > playerY - 20).ToList();
            // The first answer met on a path, and when, for a path that gives the step at each frame.
            (int when, bool good) Meet(Func<float, float> step)
            {
                float x = playerX;
                for (int t = 1; t <= 80; t++)
                {
                    var met = falling.Where(f => Math.Abs(f.x - x) < 135 && Math.Abs(f.y - 5 * t - playerY) < 20).ToList();
                    if (met.Count > 0)
                    {
                        return (t, met.All(f => wanted(f.text) && Math.Abs(f.x - x) < 115));
                    }
                    x = Math.Clamp(x + step(x), -816, 816);
                }
                return (int.MaxValue, false);
            }
            int move = 0;
            foreach (var f in falling.Where(f => wanted(f.text)).OrderBy(f => f.y))
            {
                if (Meet(x => Math.Abs(f.x - x) < 6 ? 0 : Math.Sign(f.x - x) * 6).good)
                {
                    move = Math.Abs(f.x - playerX) < 6 ? 0 : Math.Sign(f.x - playerX);
                    break;
                }
            }
            if (move == 0 && !Meet(x => 0).good)
            {
                move = new[] { 0, -1, 1 }.OrderByDescending(m => Meet(x => m * 6).when).First();
            }
            Do(move == 0 ? "wait 1" : "hold " + (move < 0 ? "MoveLeft" : "MoveRight") + " 1");
        }
        return screen;
    }

    private string State()
    {
        return string.Join("\n", Lines.Where(line => !line.StartsWith("falling") && !line.StartsWith("player")));
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }
}
