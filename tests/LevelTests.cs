/*
 * Builds a small scene for one level at a time, plays it through Host and checks the level's
 * briefing, progress, controls, camera and object placement after each step. Every test first
 * calls Level<T>, which calls Managers, makes the vehicle controls and the level, and fills those
 * public fields of the level that exist by name; the test then wires the other objects by hand
 * before its first Host.Run. Time passes with Host.Run, contacts come from Host.Enter, Host.Stay
 * and Host.ParticleHit, and input from CF2Input.SetAxis, so each assert reads the state the level
 * left after one of these. Places lays out numbered target transforms, and Item and Crane build
 * the parts that Level 4 and Level 13 need.
 */
using System;
using System.Linq;
using com.ootii.Cameras;
using ControlFreak2;
using Level_2;
using Level_3;
using Level_13;
using level_10;
using level_11;
using level_12;
using level_15;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Make, Box, Trigger, Hidden, Host, Briefing, Progress and LevelComplete used below are inherited
/// from Scene.
/// </summary>
public class LevelTests : Scene
{
    [Fact]
    public void Level1_digging_flattens_each_ground_piece_once()
    {
        var level = Level<Level1>("Dig");
        level.speed = 5;
        var bucket = Trigger(Box("Bucket"));
        bucket.gameObject.AddComponent<Collision_Trigger>().onStay.AddListener(level.OnTrigger);
        var ground = Make<MeshCollider>("Ground");
        ground.tag = "Ground";
        // The ground piece is 0.15 high, so five stays have to bring it to zero or below; the rock
        // keeps scale 1 and has no Ground tag, and it is expected to stay as it is.
        ground.transform.localScale = new Vector3(1, 0.15f, 1);
        var rock = Make<MeshCollider>("Rock");

        // Five seconds are given for the level to show its controls and the Dig briefing, which
        // the test then closes through MissionStatement.
        Host.Run(5);
        Assert.Equal("Dig", Briefing);
        Assert.True(level.Controls.activeSelf);
        Assert.True(MissionStatement.instance.briefing.activeSelf);
        MissionStatement.instance.btnCloseBriefing();
        Assert.False(MissionStatement.instance.briefing.activeSelf);

        // Each round touches both pieces, yet progress is expected at 1/20 after all five rounds,
        // so one flattened piece counts once however many stays reach it, and its collider is
        // expected to be off by then.
        for (int i = 0; i < 5; i++)
        {
            Host.Stay(bucket, ground);
            Host.Stay(bucket, rock);
        }
        Assert.True(ground.transform.localScale.y <= 0);
        Assert.False(ground.enabled);
        Assert.Equal(1 / 20f, Progress);
        Assert.Equal(1, rock.transform.localScale.y);
    }

    [Fact]
    public void Level2_concrete_blackens_ground_the_loader_parks_and_the_printer_flattens_it()
    {
        var level = Level<Level2>("Pour", "Print");
        level.runway = Hidden("Runway");
        level.particle = Make<ParticleSystem>("Concrete");
        // The assignment's value is the same Material object, kept so that the assert below can
        // check by reference that the sprayed tile gets this one.
        var black = level.particle.gameObject.AddComponent<ConceretDrop>().Blackmat = new Material();
        var concrete = Trigger(level.particle.gameObject.AddComponent<BoxCollider>());
        level.camera = Make<CameraController>("Camera");
        var loader = Make<RCC_CarControllerV3>("Loader");
        var loaderBody = Box("LoaderBody", "Loader", loader.transform);
        level.loader = loader.transform;
        var printer = Make<RCC_CarControllerV3>("Printer");
        // The printer starts without control; after the loader parks and the fade finishes, it is
        // expected to be the vehicle that is driven.
        printer.canControl = false;
        printer.gameObject.AddComponent<RoadPrinter>();
        var roller = Trigger(printer.gameObject.AddComponent<BoxCollider>());
        level.printer = printer.transform;
        var park = Trigger(Box("Park"));
        park.gameObject.AddComponent<Park>();
        var poured = Box("Tile1", "Ground");
        poured.gameObject.AddComponent<MeshRenderer>();
        var sprayed = Box("Tile2", "Ground");
        var sprayedRenderer = sprayed.gameObject.AddComponent<MeshRenderer>();
        // Tile2 starts with its renderer off; the particle hit is expected to turn it on with the
        // black material.
        sprayedRenderer.enabled = false;
        var fade = GameManager.instance.blacksreen.GetComponent<Image>();
        // Alpha starts at 0 so that the fade up to 1 and back down to 0 after parking can be read
        // from it.
        fade.color = new Color(0, 0, 0, 0);

        Host.Run(5);
        Assert.True(level.Controls.activeSelf);
        // The second enter on the same tile is part of the check: with it and the particle hit,
        // progress is expected to stand at 2 of 202.
        Host.Enter(concrete, poured);
        Host.Enter(concrete, poured);
        Host.ParticleHit(level.particle, sprayed.gameObject);
        Assert.Equal("Fire", poured.tag);
        Assert.Same(black, sprayedRenderer.material);
        Assert.True(sprayedRenderer.enabled);
        Assert.Equal(2 / 202f, Progress);

        // Parking is expected to take control from the loader and hide the park zone at once; the
        // fade, the camera switch and the runway follow over the next seconds.
        Host.Enter(loaderBody, park);
        Assert.False(loader.canControl);
        Assert.False(park.gameObject.activeSelf);
        // After 2 seconds the screen is expected fully black with the camera already on the
        // printer and the runway shown; 3 seconds more bring the alpha back to 0, the Print
        // briefing and control of the printer.
        Host.Run(2);
        Assert.Equal(1, fade.color.a);
        Assert.Same(printer.transform, level.camera.Anchor);
        Assert.True(level.runway.activeSelf);
        Host.Run(3);
        Assert.Equal(0, fade.color.a);
        Assert.Equal("Print", Briefing);
        Assert.True(printer.canControl);

        // The roller touching both tiles is expected to squash them to zero scale within a second
        // and to bring progress to 4 of 202.
        Host.Enter(roller, poured);
        Host.Enter(roller, sprayed);
        Host.Run(1);
        Near(Vector3.zero, poured.transform.localScale);
        Near(Vector3.zero, sprayed.transform.localScale);
        Assert.Equal(4 / 202f, Progress);
    }

    [Fact]
    public void Level3_sets_the_pieces_from_the_rope_into_the_slots_in_order()
    {
        var level = Level<Level3>("Build");
        level.arrow = new GameObject("Arrow").transform;
        var frame = new GameObject("Frame").transform;
        // Two hidden slots under Frame at local (0, 0, 0) and (1, 0, 0), the second turned 10
        // degrees; slot i is expected to show once piece i is on the hook.
        level.pos = Places("Slot", 2, frame, 0);
        foreach (var slot in level.pos)
            slot.gameObject.SetActive(false);
        var pieces = new[] { Box("Piece1", "Pickable"), Box("Piece2", "Pickable") };
        // Piece2 starts with its collider off; the hook touching it first is expected to pick
        // nothing.
        pieces[1].enabled = false;
        level.pick = pieces.Select(p => p.transform).ToArray();
        var hook = Make<AttachOnCollision_QR2>("Hook");
        var hookCollider = Trigger(hook.gameObject.AddComponent<BoxCollider>());
        hook.onAttach.AddListener(level.ON_Attach);
        level.rope = hook;
        var zone = Trigger(Box("DropZone"));
        zone.gameObject.AddComponent<Collision_Trigger>().onEnter.AddListener(level.OnDrop);

        Host.Run(5);
        Assert.True(level.controls.activeSelf);
        // Touching the drop zone with an empty hook, then the disabled Piece2, are both expected
        // to leave the hook empty.
        Host.Enter(hookCollider, zone);
        Host.Enter(hookCollider, pieces[1]);
        Assert.False(hook.picked);
        // Each round picks piece i, which shows slot i and moves the arrow there, then drops it in
        // the zone for (i + 1) / 2 progress, 0.5 and then 1; after one second the piece is
        // expected in its slot under Frame.
        for (int i = 0; i < 2; i++)
        {
            Host.Enter(hookCollider, pieces[i]);
            Assert.True(level.pos[i].gameObject.activeSelf);
            Near(level.pos[i].position, level.arrow.position);
            Host.Enter(pieces[i], zone);
            Assert.Equal((i + 1) / 2f, Progress);
            Host.Run(1);
            Near(level.pos[i].position, pieces[i].transform.position);
            Assert.Same(frame, pieces[i].transform.parent);
        }
        // With both pieces placed, the arrow and controls are expected to be hidden and the level
        // complete.
        Assert.False(level.arrow.gameObject.activeSelf);
        Assert.False(level.controls.activeSelf);
        Assert.True(LevelComplete);
    }

    [Fact]
    public void Level4_a_dropped_item_is_used_up_and_the_next_appears()
    {
        var level = Level<Level_4.Level4>("Sort");
        // Item2 is hidden and set as the item that follows Item1, so using up Item1 is expected to
        // reveal it; with two draggables one drop is half the progress.
        var second = Item("Item2", null);
        second.gameObject.SetActive(false);
        var first = Item("Item1", second.gameObject);
        level.Draggables = new[] { first, second };

        Host.Run(5);
        Assert.True(level.Controls.activeSelf);
        // Starting a drag is expected to show the item's place, and a drop on that place to hide
        // both the item and the place and show the next item.
        var pointer = new PointerEventData { position = new Vector2(40, 60) };
        first.OnBeginDrag(pointer);
        Assert.True(first.destination.activeSelf);
        first.destination.GetComponent<Level_4.DropArea>().OnDrop(pointer);
        Assert.False(first.gameObject.activeSelf);
        Assert.False(first.destination.activeSelf);
        Assert.True(second.gameObject.activeSelf);
        Assert.Equal(1 / 2f, Progress);
    }

    /// <summary>
    /// A UI item with a RectTransform, an Image and a Draggable whose hidden destination carries
    /// the DropArea that the test drops on; next is the object expected to appear once this item is
    /// used, or null when there is none.
    /// </summary>
    static Level_4.Draggable Item(string name, GameObject next)
    {
        var item = new GameObject(name);
        item.AddComponent<RectTransform>();
        item.AddComponent<Image>();
        var draggable = item.AddComponent<Level_4.Draggable>();
        draggable.destination = Hidden(name + "Place");
        draggable.destination.AddComponent<Level_4.DropArea>();
        draggable.afterthis = next;
        return draggable;
    }

    [Fact]
    public void Level10_releases_the_players_body_and_shows_the_controls()
    {
        var level = Level<Level10>("Fly");
        level.player = Make<Rigidbody>("Player");
        // The player starts frozen and falling at 5 per second; after half a second the level is
        // expected to have zeroed the velocity while the body stays frozen and the controls
        // hidden.
        level.player.constraints = RigidbodyConstraints.FreezeAll;
        level.player.velocity = new Vector3(0, -5, 0);

        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, level.player.velocity);
        Assert.Equal(RigidbodyConstraints.FreezeAll, level.player.constraints);
        Assert.False(level.Controls.activeSelf);
        // By one second the constraints are expected to go from FreezeAll, 126, to FreezeRotation,
        // 112, which frees the three position bits 2 + 4 + 8, and the controls to show.
        Host.Run(0.5f);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, level.player.constraints);
        Assert.True(level.Controls.activeSelf);
        Assert.Equal("Fly", Briefing);
    }

    [Fact]
    public void Level11_the_forklift_picks_the_load_and_drives_to_the_goal()
    {
        var level = Level<Level11>("Pick", "Drive");
        // The goal is a trigger on the level's own object; the forklift's body reaching it is
        // expected to end the level.
        var goal = Trigger(level.gameObject.AddComponent<BoxCollider>());
        var forklift = Make<RCC_CarControllerV3>("Forklift");
        var body = Box("Body", "Player", forklift.transform);
        level.Vehicle = forklift.gameObject;
        var fork = Make<level_11.ForkHand>("Fork", forklift.transform);
        var forkCollider = Trigger(fork.gameObject.AddComponent<BoxCollider>());
        // The seat sits at local (0, 0, 2) on the forklift; once picked, the load is expected to
        // follow it.
        fork.pos = Places("Seat", 1, forklift.transform, 2)[0];
        var load = Box("Load", "Pickable");

        // Eleven seconds pass before the camera anchor, the controls and the progress panel at y =
        // -50 are checked.
        Host.Run(11);
        Assert.Same(forklift.transform, level.camera1.Anchor);
        Assert.True(level.Controls.activeSelf);
        Assert.Equal(-50, level.progressbar.anchoredPosition.y);
        Host.Enter(forkCollider, load);
        Assert.Equal("Drive", Briefing);
        Assert.False(level.pointer1.activeSelf);
        Assert.True(level.arrows.activeSelf);
        Assert.Equal(1 / 2f, Progress);

        // Full forward input for one second is expected to carry the forklift past z = 5 with the
        // load still on the seat.
        CF2Input.SetAxis("Vertical", 1);
        Host.Run(1);
        Assert.True(forklift.transform.position.z > 5);
        Near(fork.pos.position, load.transform.position);
        Host.Enter(body, goal);
        Assert.False(forklift.canControl);
        Assert.False(level.Controls.activeSelf);
        Assert.True(LevelComplete);
    }

    [Fact]
    public void Level12_checkpoint_pick_and_drop_build_the_bridge_and_end_the_level()
    {
        // Three missions, but progress is counted in quarters: the checkpoint, the pick and the
        // drop are expected at 1/4, 2/4 and 3/4.
        var level = Level<Level12>("Go", "Pick", "Drop");
        var checkpoint = level.gameObject.AddComponent<SphereCollider>();
        checkpoint.isTrigger = true;
        level.cam = Make<CameraController>("Camera");
        // Orbit starts active; the drop is expected to switch to the spline motor and anchor the
        // camera on camfocus.
        var orbit = new OrbitFollowMotor { IsActive = true };
        var spline = new SplineMotor();
        level.cam.Motors.Add(orbit);
        level.cam.Motors.Add(spline);
        level.pointer = Hidden("Pointer");
        var drop = Trigger(Box("DropArea"));
        drop.gameObject.AddComponent<level_12.DropArea>();
        drop.gameObject.SetActive(false);
        level.droparea = drop.gameObject;
        var forklift = Make<RCC_CarControllerV3>("Forklift");
        level.Vehicle = forklift.gameObject;
        var fork = Make<level_12.ForkHand>("Fork", forklift.transform);
        var forkCollider = Trigger(fork.gameObject.AddComponent<BoxCollider>());
        fork.pos = Places("Seat", 1, forklift.transform, 2)[0];
        var load = Box("Load", "Pickable");
        level.bridgeParent = new GameObject("Bridge").transform;
        level.camfocus = new GameObject("Focus").transform;
        // Planks wait at z = -10 and the fence at -12, their places at z = 10 and 12 with no
        // parent; one second after the drop each is expected on its place, and the fence under
        // bridgeParent.
        level.woodPlankspos = Places("PlankPlace", 2, null, 10);
        level.woodplanks = Places("Plank", 2, null, -10);
        level.fencepos = Places("FencePlace", 1, null, 12);
        level.fence = Places("Fence", 1, null, -12);

        Host.Run(5);
        // The checkpoint is entered twice, yet progress is expected at 1/4, so the repeat does not
        // count.
        Host.Enter(forkCollider, checkpoint);
        Host.Enter(forkCollider, checkpoint);
        Assert.Equal("Pick", Briefing);
        Assert.True(level.pointer.activeSelf);
        Assert.Equal(1 / 4f, Progress);
        Host.Enter(forkCollider, load);
        Assert.Equal("Drop", Briefing);
        Assert.True(level.droparea.activeSelf);
        Assert.Equal(2 / 4f, Progress);
        // One second passes between the pick and the load touching the drop area.
        Host.Run(1);
        Host.Enter(load, drop);
        Assert.False(level.droparea.activeSelf);
        Assert.False(forklift.canControl);
        Assert.True(spline.IsActive);
        Assert.False(orbit.IsActive);
        Assert.Same(level.camfocus, level.cam.Anchor);
        Assert.Equal(3 / 4f, Progress);
        Host.Run(1);
        for (int i = 0; i < 2; i++)
            Near(level.woodPlankspos[i].position, level.woodplanks[i].position);
        Near(level.fencepos[0].position, level.fence[0].position);
        Assert.Same(level.bridgeParent, level.fence[0].parent);
        Assert.True(LevelComplete);
    }

    [Fact]
    public void Level13_pillars_loaded_on_the_truck_are_driven_to_the_second_crane()
    {
        var level = Level<Level13>("Load");
        var meeting = Trigger(level.gameObject.AddComponent<BoxCollider>());
        level.MCraneControls = Hidden("CraneControls");
        level.pointer2 = new GameObject("Pointer2");
        level.pillarsplace = new GameObject("PillarsPlace");
        // Vehicle1 and MCrane1 were made by Level<T>; the first crane gets its MobileCrane here,
        // and the hook is moved under it.
        var crane1 = Crane(level.Vehicle1);
        var truck = Make<RCC_CarControllerV3>("Truck");
        // The truck starts without control; loading both pillars is expected to hand control to
        // the truck, and the cab reaching the meeting trigger to hand it on to the second crane.
        truck.canControl = false;
        var crane2 = Crane(Make<RCC_CarControllerV3>("Crane2").gameObject);
        level.Vehicle2 = truck.gameObject;
        level.Vehicle3 = crane2.gameObject;
        var cab = Box("Cab", "Player", truck.transform);
        var hook = level.MCrane1;
        hook.transform.SetParent(crane1.transform);
        var hookCollider = Trigger(hook.gameObject.AddComponent<BoxCollider>());
        var bed = Make<LoadPillars>("Bed", truck.transform);
        var bedCollider = Trigger(bed.gameObject.AddComponent<BoxCollider>());
        bed.rope = hook;
        bed.pickarrow = new GameObject("PickArrow");
        bed.droparrow = new GameObject("DropArrow");
        bed.pos = Places("Slot", 2, truck.transform, 0);
        var pillars = new[] { Box("Pillar1", "Pickable"), Box("Pillar2", "Pickable") };
        // Pillar2 starts at (4, 0, 6); after loading, the pick arrow is expected at (4, 2, 6), 2
        // above that start.
        pillars[1].transform.position = new Vector3(4, 0, 6);
        level.pillars = pillars.Select(p => p.transform).ToArray();

        Host.Run(7);
        Assert.True(level.MCraneControls.activeSelf);
        Assert.False(crane2.canControl);
        // Each pillar is hooked, touched to the bed and given half a second; after both, the bed's
        // collider is expected off and progress at 3 of 10.
        foreach (var pillar in pillars)
        {
            Host.Enter(hookCollider, pillar);
            Host.Enter(pillar, bedCollider);
            Host.Run(0.5f);
        }
        Near(new Vector3(4, 2, 6), bed.pickarrow.transform.position);
        Assert.False(bedCollider.enabled);
        Assert.Equal(3 / 10f, Progress);
        Assert.False(crane1.canControl);
        Assert.True(truck.canControl);
        Assert.True(level.Controls.activeSelf);
        Assert.False(level.MCraneControls.activeSelf);
        Assert.Same(truck.transform, level.camera1.Anchor);

        // Turn is held along with Vertical while the truck drives, yet the second crane's upper
        // body is expected to stay at 0 degrees until that crane has control.
        CF2Input.SetAxis("Vertical", 1);
        CF2Input.SetAxis("Turn", 1);
        Host.Run(1);
        Assert.True(truck.transform.position.z > 5);
        Near(bed.pos[1].position, pillars[1].transform.position);
        Assert.Equal(0, crane2.GetComponent<MobileCrane>().upperbody.localEulerAngles.y);
        Host.Enter(cab, meeting);
        Assert.True(crane2.canControl);
        Assert.True(level.MCraneControls.activeSelf);
        Assert.False(level.Controls.activeSelf);
        // After the handover the pillars are expected to be pickable again: tagged Pickable,
        // triggers, on layer 8 or higher, with pointer1 3 above the first.
        Assert.All(pillars, p => Assert.True(p.CompareTag("Pickable") && p.isTrigger && p.gameObject.layer >= 8));
        Near(pillars[0].transform.position + new Vector3(0, 3, 0), level.pointer1.transform.position);
        // With Turn still at 1 and Lift at 1 for a second, the upper body is expected to turn and
        // the boom to reach its maxBoom of 10, with up to half a degree over allowed.
        CF2Input.SetAxis("Lift", 1);
        Host.Run(1);
        Assert.True(crane2.GetComponent<MobileCrane>().upperbody.localEulerAngles.y > 0);
        Assert.InRange(crane2.GetComponent<MobileCrane>().boom.localEulerAngles.x, 10, 10.5f);
    }

    /// <summary>
    /// Adds MobileCrane to a vehicle made with an RCC_CarControllerV3, giving it its own upper body
    /// and boom transforms, the Turn and Lift axis names and a boom limit of 10, and returns that
    /// vehicle's car controller.
    /// </summary>
    static RCC_CarControllerV3 Crane(GameObject vehicle)
    {
        var controls = vehicle.AddComponent<MobileCrane>();
        controls.upperbody = new GameObject(vehicle.name + "Body").transform;
        controls.boom = new GameObject(vehicle.name + "Boom").transform;
        controls.turn = "Turn";
        controls.lift = "Lift";
        controls.maxBoom = 10;
        return vehicle.GetComponent<RCC_CarControllerV3>();
    }

    [Fact]
    public void Level14_the_dropped_base_builds_bases_and_boundaries()
    {
        var level = Level<Level14.Level14>("Drop");
        var spot = Trigger(level.gameObject.AddComponent<BoxCollider>());
        var hookCollider = Trigger(level.MCrane1.gameObject.AddComponent<BoxCollider>());
        var site = new GameObject("Site").transform;
        // Site is at (10, 0, 0), so the base places land at world (10, 0, 0) and (11, 0, 0) and
        // the boundary place at (10, 0, 3); the plates start at z = -5 and the boundary at -8.
        site.position = new Vector3(10, 0, 0);
        level.basepos = Places("BasePlace", 2, site, 0);
        level.base_plates = Places("BasePlate", 2, null, -5);
        level.boundriespos = Places("BoundaryPlace", 1, site, 3);
        level.boundries = Places("Boundary", 1, null, -8);
        var load = Box("Base", "Pickable");

        Host.Run(7);
        Assert.True(level.Controls.activeSelf);
        Host.Enter(hookCollider, load);
        // Dropping the load on the spot is expected to release the hook, hide the controls, anchor
        // the camera on the site and add a third of the progress; 1.5 seconds later every piece is
        // expected on its place.
        Host.Enter(load, spot);
        Assert.False(level.MCrane1.picked);
        Assert.False(level.Controls.activeSelf);
        Assert.Same(site, level.camera1.Anchor);
        Assert.Equal(1 / 3f, Progress);
        Host.Run(1.5f);
        for (int i = 0; i < 2; i++)
            Near(level.basepos[i].position, level.base_plates[i].position);
        Near(level.boundriespos[0].position, level.boundries[0].position);
        Assert.Same(site, level.boundries[0].parent);
        Assert.True(LevelComplete);
    }

    [Fact]
    public void Level15_the_house_load_slides_to_its_spot_then_walls_and_roof_build()
    {
        var level = Level<Level15>("Build");
        var spot = Trigger(level.gameObject.AddComponent<BoxCollider>());
        var hookCollider = Trigger(level.MCrane1.gameObject.AddComponent<BoxCollider>());
        // The house spot is at (0, 0, 8); walls wait at z = -5 and the roof at -8, their places
        // under House at (i, 0, 0) and (0, 0, 1).
        level.pos = Places("HouseSpot", 1, null, 8)[0];
        var house = new GameObject("House").transform;
        level.wallspos = Places("WallPlace", 2, house, 0);
        level.walls = Places("Wall", 2, null, -5);
        level.roofpos = Places("RoofPlace", 1, house, 1);
        level.roof = Places("Roof", 1, null, -8);
        var load = Box("Load", "Pickable");

        Host.Run(7);
        Host.Enter(hookCollider, load);
        Host.Enter(load, spot);
        Assert.Same(house, level.camera1.Anchor);
        Assert.Equal(1 / 3f, Progress);
        // The load is expected on its spot after one second, and the walls and roof on their
        // places 1.5 seconds after that.
        Host.Run(1);
        Near(level.pos.position, load.transform.position);
        Host.Run(1.5f);
        for (int i = 0; i < 2; i++)
            Near(level.wallspos[i].position, level.walls[i].position);
        Near(level.roofpos[0].position, level.roof[0].position);
        Assert.True(LevelComplete);
    }

    /// <summary>
    /// The level with the managers and vehicle controls, and the fields that the levels share set
    /// as their scenes would, where the level has them.
    /// </summary>
    static T Level<T>(params string[] missions) where T : MonoBehaviour, new()
    {
        Managers();
        Make<CarControls>("CarControls");
        var level = Make<T>(typeof(T).Name);
        // GetField finds only public fields of T by name; when T lacks the field the lookup is
        // null, so the ?. skips SetValue and value() is never called, and nothing is made for that
        // field. Controls and controls are both tried because the levels use either spelling, and
        // each found field gets its own new object.
        void Set(string field, Func<object> value) => typeof(T).GetField(field)?.SetValue(level, value());
        Set("Missions", () => missions);
        Set("Controls", () => Hidden("Controls"));
        Set("controls", () => Hidden("Controls"));
        Set("camera1", () => Make<CameraController>("Camera"));
        Set("progressbar", () => new GameObject("ProgressPanel").AddComponent<RectTransform>());
        Set("pointer1", () => new GameObject("Pointer1"));
        Set("arrows", () => Hidden("Arrows"));
        Set("Vehicle1", () => Make<RCC_CarControllerV3>("Crane").gameObject);
        Set("MCrane1", () => Make<AttachOnCollision_QR2>("Hook"));
        return level;
    }

    /// <summary>count transforms at (i, 0, z) under parent, each turned a little.</summary>
    static Transform[] Places(string name, int count, Transform parent, float z) =>
        Enumerable.Range(0, count).Select(i =>
        {
            var place = new GameObject(name + i).transform;
            // SetParent comes first so that the local position and angles below are taken in the
            // parent's space; with a null parent they are world values. Example: i = 1, z = 10
            // gives (1, 0, 10) turned 10 degrees about y.
            place.SetParent(parent);
            place.localPosition = new Vector3(i, 0, z);
            place.localEulerAngles = new Vector3(0, 10 * i, 0);
            return place;
        }).ToArray();
}
