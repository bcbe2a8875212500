/*
 * Registers the level builders, loads level 0 and then runs each line of standard input through Do
 * until input ends. Any exception prints its message instead of stopping the loop. Do acts on the
 * first space-separated word and then advances one 0.02-second host step, except after show and
 * unknown words. drive stores the stop it used, so a later leave sends the exit message for that
 * same stop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The host's part: loads the menu, then turns each typed command into taps, keys and contacts.
public static class Program
{
    static GameObject stop;

    public static void Main()
    {
        Levels.Register();
        Host.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                // A method called by reflection for click throws a TargetInvocationException, so
                // the inner exception carries the real message.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var player = GameController.Instance ? GameController.Instance.player : null;
        switch (w.FirstOrDefault())
        {
            case "wait":
                // Seconds become rounded 0.02-second steps, plus the step after the switch: wait
                // 0.1 runs 5 + 1 = 6 steps, and wait 0 runs only the last one.
                for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / 0.02f); i > 0; i--)
                {
                    Host.Step(0.02f);
                }
                break;
            case "click":
                var name = w[1].Split('.');
                var type = typeof(GameController).Assembly.GetType(name[0]);
                // Calls the public method named after the dot on the first active component whose
                // type is named before the dot. An integer argument is passed when a third word
                // follows, so click MenuManager.ChangeCar -1 calls ChangeCar(-1).
                type.GetMethod(name[1]).Invoke(UnityEngine.Object.FindObjectOfType(type), w.Length > 2 ? new object[] { int.Parse(w[2]) } : null);
                break;
            case "key":
                Host.key = Enum.Parse<KeyCode>(w[1]);
                break;
            case "screen":
                Screen.width = int.Parse(w[1]);
                Screen.height = int.Parse(w[2]);
                break;
            case "drive":
                stop = UnityEngine.Object.FindObjectOfType<CheckPointWatch>().aim;
                player.transform.position = stop.transform.position;
                player.GetComponent<Rigidbody>().velocity = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), 0, 0);
                player.SendMessage("OnTriggerEnter", stop.GetComponent<Collider>());
                player.SendMessage("OnTriggerStay", stop.GetComponent<Collider>());
                break;
            case "leave":
                player.SendMessage("OnTriggerExit", stop.GetComponent<Collider>());
                break;
            case "water":
                player.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindGameObjectWithTag("water") });
                break;
            case "show":
                foreach (var g in Host.scene.Where(g => g.activeInHierarchy))
                {
                    Console.WriteLine(g.name + (g.GetComponent<Text>() is Text t ? ": " + t.text : ""));
                }
                return;
            default:
                return;
        }
        Host.Step(0.02f);
    }
}
