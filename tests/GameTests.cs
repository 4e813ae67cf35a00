/*
 * Tests drive the example's Game: whole clicks for eating and counting, and single Update calls on
 * one object to check a throw, a meal or the swing at a chosen time. Each test builds a new Game,
 * which clears the shared scene and clock first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Object;
using Xunit;

// One class: the engine's time, mouse and scene are static.
public class GameTests
{
    /// <summary>
    /// Runs only the thrower's Update, with no physics step, and returns the one body that is not
    /// Meat; Single throws if there is none or more than one.
    /// </summary>
    static Rigidbody Throw(Game game)
    {
        Input.leftButtonDown = true;
        game.Thrower.SendMessage("Update");
        return FindObjectsOfType<Rigidbody>().Single(b => b.gameObject != game.Meat);
    }

    [Fact]
    public void ThrownMeatIsEatenAndCounted()
    {
        var game = new Game(45, 3, 2, 8);
        Assert.StartsWith("食べた肉:100g", game.Click());
        Assert.StartsWith("食べた肉:200g", game.Click());
    }

    [Fact]
    public void ThrowLandsOnTargetWhateverTheMass()
    {
        // The thrower at (1,0,0) and the target at (1,0,10) give a level range of 10, so at 45°
        // the speed squared is 10·9.81 = 98.1, about 9.905, whose parts are 9.905·cos45° ≈ 7.00.
        var game = new Game(45, 1, 0, 10);
        Assert.True(game.Thrower.GetComponent<Collider>().isTrigger);
        game.Thrower.transform.position = new Vector3(1, 0, 0);
        // The expected velocity stays 7 at a mass of 3.
        game.Meat.GetComponent<Rigidbody>().mass = 3;
        var meat = Throw(game);
        Assert.Equal(game.Thrower.transform.position, meat.transform.position);
        Assert.Equal(new Vector3(0, 180, 0), meat.transform.rotation.eulerAngles);
        Assert.Equal((0f, 7f, 7f), (meat.velocity.x, MathF.Round(meat.velocity.y, 2), MathF.Round(meat.velocity.z, 2)));
    }

    [Fact]
    public void TargetTooHighOrUnassigned()
    {
        // A line at 10° rises only tan10°·10 ≈ 1.76 over a distance of 10, so no throw at that
        // angle reaches a height of 5.
        var game = new Game(10, 0, 5, 10);
        Assert.Equal(Vector3.zero, Throw(game).velocity);
        Assert.StartsWith("食べた肉:0g", game.Click());
        // Without the eater's position no target is set, and the click fails with this message.
        var e = Assert.Throws<Exception>(() => new Game(45).Click());
        Assert.Equal("射出するオブジェクトまたは標的のオブジェクトが未設定です。", e.Message);
    }

    [Fact]
    public void EatsOnlyMeat()
    {
        var game = new Game(45, 0, 0, 10);
        var meat = Instantiate(game.Meat, Vector3.zero, default);
        var stone = new GameObject { tag = "Stone" };
        game.Eater.SendMessage("OnCollisionEnter", new Collision { gameObject = stone });
        game.Eater.SendMessage("OnCollisionEnter", new Collision { gameObject = meat });
        game.Eater.SendMessage("Update");
        // The stone stays, while the eaten clone is gone from the scene.
        Assert.Equal(new[] { game.Meat, game.Eater, game.Thrower, stone }, FindObjectsOfType<GameObject>());
        Assert.Equal("食べた肉:100g", game.Eater.GetComponent<Text>().text);
    }

    [Fact]
    public void MotionSwingsBlendShape()
    {
        var game = new Game(45);
        Time.time = 0.3f;
        game.Eater.SendMessage("Update");
        // At a time of 0.3 the sine's argument is 3, which fits 50 + 50·sin(10·time), a weight
        // that swings between 0 and 100.
        Assert.Equal(50 + 50 * MathF.Sin(3), game.Eater.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0), 3);
    }
}
