// The Unity editor's part: lays out one level as a scene would, then plays it for ten seconds, a line a second.
using Game;
using UnityEngine;

// Builds a small scene (a level manager, a torch, a stone, a moving vehicle, a four-point track
// with collider and an inactive line prefab), gives the track and the prefab to a MovingHand, then
// runs 500 fixed steps and prints the state every 50.
var level = new GameObject().AddComponent<LevelManager>();
var fire = new GameObject().AddComponent<ParticleSystem>();
var torch = fire.gameObject.AddComponent<Torch>();
var body = new GameObject().AddComponent<Rigidbody2D>();
body.gameObject.AddComponent<Stone>();
var vehicle = new GameObject().AddComponent<DemoVehicle>().transform;
var track = new GameObject().AddComponent<LineRenderer>();
track.gameObject.AddComponent<EdgeCollider2D>().points = [new(0, 0), new(10, 0), new(20, 0), new(30, 0)];
track.positionCount = 4;
for (int i = 0; i < track.positionCount; i++)
    track.SetPosition(i, new(i * 10, 0, 0));
var prefab = new GameObject();
prefab.AddComponent<LineRenderer>();
prefab.AddComponent<EdgeCollider2D>();
prefab.SetActive(false);
var hand = new GameObject().AddComponent<MovingHand>();
hand.Load("oldLine", track);
hand.Load("linePrefab", prefab);

// 500 steps of 0.02 s make ten simulated seconds, and step 75 starts the torch coroutine at 1.5 s.
for (int step = 1; step <= 500; step++)
{
    if (step == 75)
        torch.StartCoroutine("Activate");
    vehicle.position = new(vehicle.position.x + 3 * Time.fixedDeltaTime, 0, 0);
    MonoBehaviour.Step();
    if (step % 50 == 0)
        Console.WriteLine($"{step / 50}s: torch {(fire.isPlaying ? "burning" : "dark")}, stone speed {body.velocity.x}, hand {(hand.gameObject.activeSelf ? "there" : "gone")}, line points {GameObject.FindObjectOfType<LineRenderer>().positionCount}");
    // This is set after the step, so the first 50 steps run with the level inactive.
    level.active = step >= 50;
}
