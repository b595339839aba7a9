// The start: plays the part of the scene and the player loop for the scripts in src/. It makes the
// scene's objects, then reads one UI event a line from standard input.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds the disc, score, button and wind objects with their components and hands them events
/// through SendMessage. The button can be reached only through the all array.
/// </summary>
public class Scene
{
    public GameObject disc = new GameObject();
    public GameObject score = new GameObject();
    public GameObject wind = new GameObject { tag = "WindArea" };
    private GameObject[] all;

    public Scene()
    {
        // In the stub, creating this Rigidbody adds it to a static list that every
        // Physics.Simulate call steps, so each Scene made in one process adds one more body.
        disc.AddComponent<Rigidbody>();
        disc.AddComponent<DiskLaunsh>();
        score.AddComponent<TMPro.TextMeshProUGUI>();
        score.AddComponent<ScoreScript>();
        GameObject button = new GameObject();
        button.AddComponent<ThrowButon>();
        wind.AddComponent<Collider>();
        wind.AddComponent<WindArea>();
        all = new[] { disc, score, button, wind };
        // Start runs once here, after every component exists, so a Start that looks up a sibling
        // component finds it.
        Send("Start");
    }

    private void Send(string message)
    {
        foreach (GameObject g in all)
        {
            g.SendMessage(message);
        }
    }

    // Plays one event and tells where the disc is and what the score text reads.
    public string Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parses with the invariant culture, so 0.5 reads the same in any locale. A missing
        // argument throws IndexOutOfRangeException and bad text throws FormatException, and Main
        // reports both.
        float Number(int k) => float.Parse(words[k], CultureInfo.InvariantCulture);
        DiskLaunsh launsh = disc.GetComponent<DiskLaunsh>();
        switch (words[0])
        {
            case "throw": launsh.Throw(); break;
            case "reset": launsh.Reset(); break;
            case "height": launsh.sliderChanged(Number(1)); break;
            case "aim": launsh.lrSliderChanged(Number(1)); break;
            case "force": launsh.forceSliderChanged(Number(1)); break;
            case "wind":
                WindArea area = wind.GetComponent<WindArea>();
                // Direction and strength are set before OnTriggerEnter is sent, so the disc meets
                // the new values on entry; wind 0 0 2 5 gives direction (0, 0, 2) and strength 5.
                area.direction = new Vector3(Number(1), Number(2), Number(3));
                area.strenght = Number(4);
                disc.SendMessage("OnTriggerEnter", wind.GetComponent<Collider>());
                break;
            case "calm": disc.SendMessage("OnTriggerExit", wind.GetComponent<Collider>()); break;
            case "wait":
                // Each pass is one frame: FixedUpdate, a 0.02 s physics step, then Update, so wait
                // 50 is one simulated second. A count of zero or less runs nothing.
                for (int n = int.Parse(words[1]); n > 0; n--)
                {
                    Send("FixedUpdate");
                    Physics.Simulate(0.02f);
                    Send("Update");
                }
                break;
            default: throw new FormatException();
        }
        return "disc " + disc.transform.position + "  " + score.GetComponent<TMPro.TextMeshProUGUI>().text;
    }
}

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Only format and index errors are caught here; any other exception ends the program.
            try
            {
                Console.WriteLine(scene.Play(line));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("unknown event: " + line);
            }
        }
    }
}
