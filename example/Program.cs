// The start: plays the engine's part for one scene and one PlayMaker state, then runs a frame for
// each line of standard input, which names the KeyCode that went down in it.
using System;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

var game = new GameObject();
var sixty = game.AddComponent<SIXTYFPS>();
var preload = game.AddComponent<PreloadResources>();
preload.spriteGraphics = new[] { new Sprite(), new Sprite() };
var quit = game.AddComponent<AndroidQuit>();
var parser = game.AddComponent<ParseTextFileForCharacter>();
// args[0] must name a readable text file; with no argument, the index throws before any frame
// runs.
parser.textFile = new TextAsset { text = System.IO.File.ReadAllText(args[0]) };

var player = new GameObject();
var body = player.AddComponent<Rigidbody2D>();
// The frame loop prints this velocity after each pair of FixedUpdate calls.
body.velocity = new Vector2(0.4f, -3f);
var source = player.AddComponent<AudioSource>();
var audio = player.AddComponent<AudPlayScript>();
var fall = player.AddComponent<DisallowNegYMovement>();
var sideways = player.AddComponent<MinimumXVelocity>();
var order = player.AddComponent<AutoOrderLayerOfGraphics>();
var child = new GameObject();
child.transform.SetParent(player.transform);
// Transform.position is a plain field here, so its y can be set in place; the
// AutoOrderLayerOfGraphics test expects this height of 1.25 to give sorting order -1250.
child.transform.position.y = 1.25f;
var sprite = child.AddComponent<SpriteRenderer>();

var effects = new GameObject();
var control = effects.AddComponent<ParticlePlaybackControl>();
var sorts = new ParticleSystemSort[4];
// Each system sits on its own child of effects, so the recursive GetComponentsInChildren on
// effects finds all four.
for (int index = 0; index < sorts.Length; index++)
{
    var system = new GameObject();
    system.transform.SetParent(effects.transform);
    system.AddComponent<ParticleSystem>();
    system.AddComponent<Renderer>();
    sorts[index] = system.AddComponent<ParticleSystemSort>();
}
// The component array is fetched once, but each Count below rereads isPlaying, so the count
// follows the latest step.
var systems = effects.GetComponentsInChildren(typeof(ParticleSystem)).Cast<ParticleSystem>();

// Calls follow the engine's order: the Awake calls, then OnEnable, then Start, all before any
// frame.
sixty.Awake();
preload.Awake();
fall.OnEnable();
sideways.OnEnable();
audio.Start();
fall.Start();
sideways.Start();
order.Start();
foreach (var sort in sorts)
    sort.Start();
Console.WriteLine($"frame rate: {Application.targetFrameRate}");
Console.WriteLine($"kept across loads: {UnityEngine.Object.keptAcrossLoads.Contains(game)}");
Console.WriteLine($"sorting order: {sprite.sortingOrder}");
Console.WriteLine($"sorting layer: {sorts[0].GetComponent<Renderer>().sortingLayerName}");

var action = new EnableSpriteRenderer { Fsm = new Fsm { Owner = player } };
// Reset runs first, so the field values set next are the ones OnEnter sees.
action.Reset();
action.gameObject = new FsmOwnerDefault { GameObject = child };
action.enabled = false;
action.OnEnter();
Console.WriteLine($"sprite shown: {sprite.enabled}");

audio.PlayAudio();
Console.WriteLine($"audio playing: {source.isPlaying}");
fall.WatchY();
sideways.WatchX();
foreach (Action step in new Action[] { control.PlaySomeParticles, control.ResetAllParticles, control.PlayAllParticles, control.SimulateAllParticles })
{
    step();
    Console.WriteLine($"{step.Method.Name}: {systems.Count(system => system.isPlaying)} of 4 particle systems playing");
}
var characters = Enumerable.Range(0, parser.textFile.text.Length).Select(parser.GetCharacter);
// ReplaceLineEndings turns any line break read from the file into a literal \n, keeping the list
// on one output line.
Console.WriteLine("characters read: " + string.Join(" ", characters).ReplaceLineEndings("\\n"));

string line;
// The loop stops at the end of input, or once an Escape frame has made AndroidQuit clear
// Application.isPlaying, as its test expects.
for (int frame = 1; Application.isPlaying && (line = Console.ReadLine()) != null; frame++)
{
    // Blank or a key the stand-in doesn't name: none.
    Enum.TryParse(line.Trim(), out Input.keyDown);
    // Once the action calls Finish, OnUpdate is skipped on later frames, as it would be for a
    // finished state action.
    if (!action.Finished)
        action.OnUpdate();
    fall.FixedUpdate();
    sideways.FixedUpdate();
    quit.Update();
    Console.WriteLine($"frame {frame}: velocity ({body.velocity.x}, {body.velocity.y})");
}
if (!Application.isPlaying)
    Console.WriteLine("quit");
