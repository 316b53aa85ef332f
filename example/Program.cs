// The start: does the host's part for Level 2 and no more. It builds the level's objects with the
// game's own components, sets their fields as the scene would, runs the frames, plays the player's
// contacts and prints what the level shows.
using System;
using com.ootii.Cameras;
using Level_2;
using UnityEngine;
using UnityEngine.UI;

// At five frames of play per tile, the pouring pass below takes 505 frames, about 10.1 s of game
// time.
const int tiles = 101;

// This clears the shared scene list, pending Invoke calls, tweens and input. It must come first,
// because each GameObject created below adds itself to that list, and a later Reset would wipe
// them.
Host.Reset();
// AddComponent runs Awake at once, so GameManager.instance is set here, before its fields are
// filled.
var game = new GameObject("GameManager").AddComponent<GameManager>();
game.progressbar = new GameObject("ProgressBar").AddComponent<Image>();
game.progressbar.fillAmount = 0;
game.levelcomplete = Hidden("LevelComplete");
var blackScreen = new GameObject("BlackScreen").AddComponent<Image>();
// The screen starts fully clear. Play reports the alpha only when it is exactly 0 or 1, so the
// steps of a fade are not printed.
blackScreen.color = new Color(0, 0, 0, 0);
game.blacksreen = blackScreen.gameObject;
var statement = new GameObject("MissionStatement").AddComponent<MissionStatement>();
statement.briefing = Hidden("Briefing");
statement.briefingtext = new GameObject("BriefingText").AddComponent<Text>();

// Start runs only on the first frame of Host.Run, so every field set below is in place before
// Level2's Start sees it.
var level = new GameObject("Level2").AddComponent<Level2>();
level.Missions = new[]
{
    "Drive the loader along the runway and pour concrete over all the ground, then park it.",
    "Drive the road printer over the black concrete to finish the runway.",
};
level.Controls = Hidden("Controls");
level.runway = Hidden("Runway");
level.camera = new GameObject("Camera").AddComponent<CameraController>();

var loader = new GameObject("Loader").AddComponent<RCC_CarControllerV3>();
// The body is solid and tagged Loader. Because the park spot is a trigger, the contact there
// reaches both objects as OnTriggerEnter.
var loaderBody = Collider("LoaderBody", "Loader", false);
loaderBody.transform.SetParent(loader.transform);
level.loader = loader.transform;
level.particle = new GameObject("Concrete").AddComponent<ParticleSystem>();
level.particle.transform.SetParent(loader.transform);
// ParticleHit sends OnParticleCollision to this object, so ConceretDrop receives each hidden tile
// that a particle hits.
level.particle.gameObject.AddComponent<ConceretDrop>().Blackmat = new Material { color = new Color(0, 0, 0) };
// This trigger sits on the same object, so Host.Enter with a tile sends OnTriggerEnter with that
// tile to ConceretDrop and to the tile's object.
var concrete = level.particle.gameObject.AddComponent<BoxCollider>();
concrete.isTrigger = true;
level.camera.Anchor = loader.transform;

var printer = new GameObject("Printer").AddComponent<RCC_CarControllerV3>();
// With canControl off, the vehicle's FixedUpdate returns at once, so the printer stays put until
// something turns it on.
printer.canControl = false;
printer.gameObject.AddComponent<RoadPrinter>();
// The trigger is on the printer itself, so each tile it enters reaches RoadPrinter's
// OnTriggerEnter.
var roller = printer.gameObject.AddComponent<BoxCollider>();
roller.isTrigger = true;
level.printer = printer.transform;

var park = Collider("Park", "Untagged", true);
park.gameObject.AddComponent<Park>();
var ground = new BoxCollider[tiles];
for (int i = 0; i < tiles; i++)
{
    // Tiles are solid, tagged Ground and one unit apart along z, so tile i sits at z = i.
    ground[i] = Collider("Ground" + i, "Ground", false);
    ground[i].transform.position = new Vector3(0, 0, i);
    // Every other tile is hidden until the concrete's particles reach it.
    ground[i].gameObject.AddComponent<MeshRenderer>().enabled = i % 2 == 0;
}

// These are the last values Play printed; it prints only when the level's state differs from them.
string briefing = null;
float progress = 0, alpha = 0;
bool controls = false, complete = false;

// This runs 300 frames of 0.02 s before the player does anything.
Play(6);
Console.WriteLine("The player closes the briefing.");
statement.btnCloseBriefing();
for (int i = 0; i < tiles; i++)
{
    // The loader's concrete touches the shown tiles, and its particles the hidden ones.
    if (i % 2 == 0)
        Host.Enter(concrete, ground[i]);
    else
        Host.ParticleHit(level.particle, ground[i].gameObject);
    Play(0.1f);
}
Console.WriteLine("The loader reaches the park spot.");
Host.Enter(loaderBody, park);
Play(6);
Console.WriteLine("The player closes the briefing and drives the printer over the black tiles.");
statement.btnCloseBriefing();
foreach (var tile in ground)
{
    // Every tile is entered, the shown ones and the hidden ones alike. Host drops a contact with
    // an inactive tile.
    Host.Enter(roller, tile);
    Play(0.1f);
}
// This runs 50 more frames, so whatever follows the last tile is still printed.
Play(1);

GameObject Hidden(string name)
{
    var hidden = new GameObject(name);
    hidden.SetActive(false);
    return hidden;
}

BoxCollider Collider(string name, string tag, bool trigger)
{
    var collider = new GameObject(name).AddComponent<BoxCollider>();
    collider.tag = tag;
    collider.isTrigger = trigger;
    return collider;
}

// Runs the frames and prints what changed on screen after each one.
void Play(float seconds)
{
    // Math.Round(seconds / 0.02) gives 300 frames for 6 s and 5 frames for 0.1 s. Host.Run(0.02)
    // runs exactly one frame while frameTime keeps its default.
    for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
    {
        Host.Run(0.02f);
        string at = $"[{Time.time,6:F2} s]";
        if (statement.briefing.activeSelf && statement.briefingtext.text != briefing)
            Console.WriteLine($"{at} Briefing: {briefing = statement.briefingtext.text}");
        if (level.Controls.activeSelf != controls)
            Console.WriteLine($"{at} Controls {((controls = level.Controls.activeSelf) ? "shown" : "hidden")}");
        if (game.progressbar.fillAmount != progress)
            Console.WriteLine($"{at} Progress: {(progress = game.progressbar.fillAmount) * game.prog_size:F0} of {game.prog_size}");
        if (blackScreen.color.a is 0 or 1 && blackScreen.color.a != alpha)
            Console.WriteLine($"{at} Screen {((alpha = blackScreen.color.a) == 1 ? $"black; the camera follows the {level.camera.Anchor.name}" : "clear")}");
        // complete latches, so the message prints once even though the object stays active.
        if (game.levelcomplete.activeSelf && !complete)
        {
            complete = true;
            Console.WriteLine($"{at} Level complete");
        }
    }
}
