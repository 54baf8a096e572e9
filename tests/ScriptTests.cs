using System;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

// The engine's static state (key down, isPlaying, frame rate) and standard error are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    private static GameObject Child(GameObject parent)
    {
        GameObject child = new GameObject();
        child.transform.SetParent(parent.transform);
        return child;
    }

    // One physics step from the given velocity.
    private static Vector2 Step(Rigidbody2D body, Action fixedUpdate, float x, float y)
    {
        body.velocity = new Vector2(x, y);
        fixedUpdate();
        return body.velocity;
    }

    private static EnableSpriteRenderer StateAction(GameObject owner, GameObject target, bool enabled, bool everyFrame)
    {
        EnableSpriteRenderer action = new EnableSpriteRenderer { Fsm = new Fsm { Owner = owner } };
        action.Reset();
        action.gameObject = new FsmOwnerDefault { GameObject = target };
        action.enabled = enabled;
        action.everyFrame = everyFrame;
        return action;
    }

    [Fact]
    public void AndroidQuitQuitsOnEscapeOnly()
    {
        AndroidQuit quit = new GameObject().AddComponent<AndroidQuit>();
        Application.isPlaying = true;
        Input.keyDown = KeyCode.None;
        quit.Update();
        Assert.True(Application.isPlaying);
        Input.keyDown = KeyCode.Escape;
        quit.Update();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SixtyFpsSetsTheFrameRate()
    {
        Application.targetFrameRate = -1;
        new GameObject().AddComponent<SIXTYFPS>().Awake();
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void PreloadResourcesKeepsItsObjectAcrossLoads()
    {
        PreloadResources preload = new GameObject().AddComponent<PreloadResources>();
        preload.Awake();
        Assert.Contains(preload.gameObject, UnityEngine.Object.keptAcrossLoads);
    }

    [Fact]
    public void AudPlayScriptPlaysTheObjectsAudioSource()
    {
        GameObject player = new GameObject();
        AudioSource source = player.AddComponent<AudioSource>();
        AudPlayScript script = player.AddComponent<AudPlayScript>();
        script.Start();
        script.PlayAudio();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void AutoOrderLayerOfGraphicsOrdersTheChildSpriteByHeight()
    {
        GameObject player = new GameObject();
        AutoOrderLayerOfGraphics script = player.AddComponent<AutoOrderLayerOfGraphics>();
        GameObject child = Child(player);
        child.transform.position = new Vector3(0f, 1.25f, 0f);
        SpriteRenderer sprite = child.AddComponent<SpriteRenderer>();
        script.Start();
        Assert.Equal(-1250, sprite.sortingOrder);
    }

    [Fact]
    public void DisallowNegYMovementCapsTheFallOnlyWhileWatched()
    {
        GameObject player = new GameObject();
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        DisallowNegYMovement script = player.AddComponent<DisallowNegYMovement>();
        script.OnEnable();
        script.Start();
        Assert.Equal(-3f, Step(body, script.FixedUpdate, 0.5f, -3f).y);
        script.WatchY();
        Assert.Equal(new Vector2(0.5f, -1.1f), Step(body, script.FixedUpdate, 0.5f, -3f));
        Assert.Equal(-1.105f, Step(body, script.FixedUpdate, 0.5f, -1.105f).y);
        script.StopWatchY();
        Assert.Equal(-3f, Step(body, script.FixedUpdate, 0.5f, -3f).y);
        script.WatchY();
        script.OnEnable();
        Assert.Equal(-3f, Step(body, script.FixedUpdate, 0.5f, -3f).y);
    }

    [Fact]
    public void MinimumXVelocityKeepsMovingSidewaysOnlyWhileWatched()
    {
        GameObject player = new GameObject();
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        MinimumXVelocity script = player.AddComponent<MinimumXVelocity>();
        script.OnEnable();
        script.Start();
        Assert.Equal(0f, Step(body, script.FixedUpdate, 0f, -3f).x);
        script.WatchX();
        Assert.Equal(new Vector2(1.3f, -3f), Step(body, script.FixedUpdate, 0f, -3f));
        Assert.Equal(-1.3f, Step(body, script.FixedUpdate, -0.5f, -3f).x);
        Assert.Equal(2f, Step(body, script.FixedUpdate, 2f, -3f).x);
        script.StopWatchX();
        Assert.Equal(0f, Step(body, script.FixedUpdate, 0f, -3f).x);
    }

    [Fact]
    public void ParseTextFileForCharacterReadsOneCharacter()
    {
        ParseTextFileForCharacter parser = new GameObject().AddComponent<ParseTextFileForCharacter>();
        parser.textFile = new TextAsset { text = "Ab" };
        Assert.Equal("b", parser.GetCharacter(1));
        Assert.Throws<IndexOutOfRangeException>(() => parser.GetCharacter(2));
    }

    [Fact]
    public void ParticlePlaybackControlDrivesEverySystemInItsChildren()
    {
        GameObject effects = new GameObject();
        ParticlePlaybackControl control = effects.AddComponent<ParticlePlaybackControl>();
        ParticleSystem[] systems = Enumerable.Range(0, 40).Select(index => Child(effects).AddComponent<ParticleSystem>()).ToArray();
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
        GameObject effect = new GameObject();
        effect.AddComponent<ParticleSystem>();
        Renderer renderer = effect.AddComponent<Renderer>();
        effect.AddComponent<ParticleSystemSort>().Start();
        Assert.Equal("Particles", renderer.sortingLayerName);
    }

    [Fact]
    public void EnableSpriteRendererSetsTheTargetsSprite()
    {
        GameObject player = new GameObject();
        SpriteRenderer sprite = Child(player).AddComponent<SpriteRenderer>();
        EnableSpriteRenderer action = StateAction(player, sprite.gameObject, false, false);
        action.OnEnter();
        Assert.False(sprite.enabled);
        Assert.True(action.Finished);

        action = StateAction(player, sprite.gameObject, true, true);
        action.OnEnter();
        Assert.False(action.Finished);
        sprite.enabled = false;
        action.OnUpdate();
        Assert.True(sprite.enabled);
    }

    [Fact]
    public void EnableSpriteRendererSkipsNoneAndLogsAMissingRenderer()
    {
        GameObject player = new GameObject();
        SpriteRenderer sprite = player.AddComponent<SpriteRenderer>();
        EnableSpriteRenderer action = StateAction(player, null, false, false);
        action.enabled.IsNone = true;
        action.OnEnter();
        Assert.True(sprite.enabled);

        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        StateAction(player, new GameObject(), false, false).OnEnter();
        Assert.Equal("Missing Sprite Renderer!", errors.ToString().Trim());
    }
}
