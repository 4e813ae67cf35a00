// The engine's part: builds the scene, then each line read is one left click.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Object;

// Every start argument goes through float.Parse under the current culture, so one that does not
// parse ends the program before any input is read.
var game = new Game(args.Select(float.Parse).ToArray());
// Each line read, even an empty one, gives one click, and end of input ends the loop.
while (Console.ReadLine() != null)
{
    // A failing click prints its message instead of a result, and the loop goes on reading.
    try { Console.WriteLine(game.Click()); }
    catch (Exception e) { Console.WriteLine(e.Message); }
}

public class Game
{
    /// <summary>
    /// 120 frames of this step make the two seconds of one click.
    /// </summary>
    const float dt = 1 / 60f;
    public readonly GameObject Meat, Eater, Thrower;

    // Takes the start's arguments: ANGLE, then the eater's X Y Z, without which the thrower has no target.
    public Game(params float[] args)
    {
        // The scene list is static, so objects left by an earlier Game, as in the tests, are
        // removed first.
        foreach (var g in FindObjectsOfType<GameObject>()) Destroy(g);
        Time.time = 0;
        Meat = new GameObject { tag = "Meat" };
        Meat.AddComponent<Rigidbody>();
        Eater = new GameObject();
        Eater.AddComponent<SkinnedMeshRenderer>();
        Eater.AddComponent<Motion>();
        Eater.AddComponent<ScoreScript>().ScoreText = Eater.AddComponent<Text>();
        Thrower = new GameObject();
        Thrower.AddComponent<Collider>();
        var script = Thrower.AddComponent<ThrowingScript>();
        // A misspelled field name makes GetField return null, and SetValue on it throws.
        Serialize(script, "ThrowingObject", Meat);
        Serialize(script, "ThrowingAngle", args[0]);
        if (args.Length > 3)
        {
            Eater.transform.position = new Vector3(args[1], args[2], args[3]);
            Serialize(script, "TargetObject", Eater);
        }
        // Start runs only after every field is set, object by object in creation order.
        foreach (var g in FindObjectsOfType<GameObject>()) g.SendMessage("Start");
    }

    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    // The button is down in the first frame only, then two seconds of frames follow.
    public string Click()
    {
        for (int frame = 0; frame < 120; frame++)
        {
            Input.leftButtonDown = frame == 0;
            foreach (var g in FindObjectsOfType<GameObject>()) g.SendMessage("Update");
            // The Meat object is skipped and stays where it is, while every other body moves.
            foreach (var body in FindObjectsOfType<Rigidbody>().Where(b => b.gameObject != Meat))
            {
                // Explicit Euler: with a y velocity of 7, one frame moves about 0.117 up, then
                // gravity takes about 0.164 off the velocity.
                body.transform.position += body.velocity * dt;
                body.velocity += Physics.gravity * dt;
                if ((body.transform.position - Eater.transform.position).magnitude < 0.5f)
                    Eater.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject });
            }
            // The clock advances after the frame, so frame n's Update sees n·dt.
            Time.time += dt;
        }
        return $"{Eater.GetComponent<Text>().text} blend shape 0: {Eater.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0):0.0}";
    }
}
