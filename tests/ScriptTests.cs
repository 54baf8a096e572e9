using System;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ScriptTests
{
    private readonly GameObject player = new GameObject();

    /// <summary>
    /// Adding the object to the player's transform children is what lets GetComponentsInChildren
    /// and GetComponentInChildren on the player reach it.
    /// </summary>
    private GameObject Child()
    {
        var child = new GameObject();
        child.transform.SetParent(player.transform);
        return child;
    }

    // The player's velocity after one physics step from x, y.
    private Vector2 Step(Action fixedUpdate, float x, float y)
    {
        // A Rigidbody2D must already be on the player, since GetComponent gives null otherwise;
        // for example, Step(script.FixedUpdate, 0f, -3f) sets (0, -3), runs one FixedUpdate and
        // returns the velocity it left.
        var body = player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(x, y);
        fixedUpdate();
        return body.velocity;
    }

    [Fact]
    public void AndroidQuitQuitsOnEscapeOnly()
    {
        var quit = player.AddComponent<AndroidQuit>();
        quit.Update();
        Assert.True(Application.isPlaying);
        // The first Update saw no Escape, so play went on; the next Update sees Escape and is
        // expected to end it.
        Input.keyDown = KeyCode.Escape;
        quit.Update();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SixtyFpsSetsTheFrameRate()
    {
        player.AddComponent<SIXTYFPS>().Awake();
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void PreloadResourcesKeepsItsObjectAcrossLoads()
    {
        player.AddComponent<PreloadResources>().Awake();
        Assert.Contains(player, UnityEngine.Object.keptAcrossLoads);
    }

    [Fact]
    public void AudPlayScriptPlaysTheObjectsAudioSource()
    {
        var source = player.AddComponent<AudioSource>();
        var script = player.AddComponent<AudPlayScript>();
        script.Start();
        script.PlayAudio();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void AutoOrderLayerOfGraphicsOrdersTheChildSpriteByHeight()
    {
        var script = player.AddComponent<AutoOrderLayerOfGraphics>();
        var sprite = Child().AddComponent<SpriteRenderer>();
        // The expected -1250 is this height of 1.25 times -1000.
        sprite.transform.position.y = 1.25f;
        script.Start();
        Assert.Equal(-1250, sprite.sortingOrder);
    }

    [Fact]
    public void DisallowNegYMovementCapsTheFallOnlyWhileWatched()
    {
        player.AddComponent<Rigidbody2D>();
        var script = player.AddComponent<DisallowNegYMovement>();
        script.Start();
        // Before WatchY, a fall of -3 passes unchanged; while watched, it is cut to -1.1, and
        // -1.105 is left as it is.
        Assert.Equal(-3f, Step(script.FixedUpdate, 0f, -3f).y);
        script.WatchY();
        Assert.Equal(-1.1f, Step(script.FixedUpdate, 0f, -3f).y);
        Assert.Equal(-1.105f, Step(script.FixedUpdate, 0f, -1.105f).y);
        script.StopWatchY();
        Assert.Equal(-3f, Step(script.FixedUpdate, 0f, -3f).y);
        script.WatchY();
        // OnEnable after WatchY ends the watch again.
        script.OnEnable();
        Assert.Equal(-3f, Step(script.FixedUpdate, 0f, -3f).y);
    }

    [Fact]
    public void MinimumXVelocityKeepsMovingSidewaysOnlyWhileWatched()
    {
        player.AddComponent<Rigidbody2D>();
        var script = player.AddComponent<MinimumXVelocity>();
        script.Start();
        Assert.Equal(0f, Step(script.FixedUpdate, 0f, 0f).x);
        script.WatchX();
        // While watched, a zero x becomes 1.3 and -0.5 becomes -1.3, keeping its sign, while 2 is
        // already past the minimum and stays.
        Assert.Equal(1.3f, Step(script.FixedUpdate, 0f, 0f).x);
        Assert.Equal(-1.3f, Step(script.FixedUpdate, -0.5f, 0f).x);
        Assert.Equal(2f, Step(script.FixedUpdate, 2f, 0f).x);
    }

    [Fact]
    public void ParseTextFileForCharacterReadsOneCharacter()
    {
        var parser = player.AddComponent<ParseTextFileForCharacter>();
        parser.textFile = new TextAsset { text = "Ab" };
        Assert.Equal("b", parser.GetCharacter(1));
        // Index 2 is past the end of "Ab".
        Assert.Throws<IndexOutOfRangeException>(() => parser.GetCharacter(2));
    }

    [Fact]
    public void ParticlePlaybackControlDrivesEverySystemInItsChildren()
    {
        var control = player.AddComponent<ParticlePlaybackControl>();
        // Forty children leave room to check a partial play as strictly between none and all.
        var systems = Enumerable.Range(0, 40).Select(index => Child().AddComponent<ParticleSystem>()).ToArray();
        Func<int> playing = () => systems.Count(system => system.isPlaying);
        control.PlayAllParticles();
        Assert.Equal(40, playing());
        control.ResetAllParticles();
        Assert.Equal(0, playing());
        control.PlaySomeParticles();
        Assert.InRange(playing(), 1, 39);
        control.SimulateAllParticles();
        Assert.Equal(40, playing());
    }

    [Fact]
    public void ParticleSystemSortPutsTheRendererOnTheParticlesLayer()
    {
        player.AddComponent<ParticleSystem>();
        var renderer = player.AddComponent<Renderer>();
        player.AddComponent<ParticleSystemSort>().Start();
        Assert.Equal("Particles", renderer.sortingLayerName);
    }

    [Fact]
    public void EnableSpriteRendererSetsTheTargetsSprite()
    {
        var sprite = Child().AddComponent<SpriteRenderer>();
        var action = new EnableSpriteRenderer { Fsm = new Fsm { Owner = player } };
        // Reset runs before the fields are set, so the values below are the ones OnEnter and
        // OnUpdate use.
        action.Reset();
        action.gameObject = new FsmOwnerDefault { GameObject = sprite.gameObject };
        action.enabled = false;
        action.OnEnter();
        Assert.False(sprite.enabled);
        Assert.True(action.Finished);

        // Finish set Finished and nothing clears it, so it is reset by hand before the every-frame
        // pass.
        action.Finished = false;
        action.everyFrame = true;
        action.enabled = true;
        action.OnEnter();
        Assert.False(action.Finished);
        sprite.enabled = false;
        action.OnUpdate();
        Assert.True(sprite.enabled);

        // With IsNone set, the false value is expected to be ignored, and the sprite stays shown.
        action.enabled.IsNone = true;
        action.enabled.Value = false;
        action.OnUpdate();
        Assert.True(sprite.enabled);

        var errors = new StringWriter();
        Console.SetError(errors);
        action.enabled = false;
        // A null GameObject falls back to Fsm.Owner, the player; GetComponent searches only the
        // player's own components, and the sprite is on a child, so no SpriteRenderer is found.
        action.gameObject.GameObject = null;
        action.OnUpdate();
        Assert.Equal("Missing Sprite Renderer!", errors.ToString().Trim());
    }
}
