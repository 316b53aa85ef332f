/*
 * Drives the game's machine and vehicle components through a simulated scene, with one behaviour
 * per test. Each test builds only the objects and fields that a component reads, using the Scene
 * helpers. It then feeds contacts with Host.Enter and Host.Exit, axis values with
 * CF2Input.SetAxis, and time with Host.Run. Finally it asserts on transforms, flags, particles and
 * UI.
 */
using System;
using System.IO;
using ControlFreak2;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class MachineTests : Scene
{
    [Fact]
    public void Part_drops_take_the_matching_part_off_the_rope_onto_the_spot()
    {
        var hook = Make<AttachOnCollision_QR2>("Hook");
        var hookCollider = Trigger(hook.gameObject.AddComponent<BoxCollider>());
        hook.transform.position = new Vector3(0, 5, 0);
        var bonet = Spot<BonetDrop>("Bonet", new Vector3(3, 0, 0));
        var door = Spot<DoorDrop>("Door", new Vector3(-3, 0, 0));
        var engine = Spot<EngineDrop>("Engine", new Vector3(0, 0, 3));
        var stranger = Box("Wheel", "Pickable");

        // Each spot is named after its part plus "Spot", so removing "Spot" gives the name the
        // drop compares against: "BonetSpot" yields a part named "Bonet".
        foreach (var spot in new[] { bonet, door, engine })
        {
            var part = Box(spot.name.Replace("Spot", ""), "Pickable");
            // The part is hung on the hook and then touches its spot. The test expects the hook to
            // let go at once and the part to sit on the spot's position one second later.
            Host.Enter(hookCollider, part);
            Host.Enter(part, spot);
            Assert.False(hook.picked);
            Host.Run(1);
            Near(spot.transform.position, part.transform.position);
        }
        // Filled spots differ by drop type: the bonnet and engine spots turn off their renderer,
        // while the door spot deactivates its whole object.
        Assert.False(bonet.GetComponent<MeshRenderer>().enabled);
        Assert.False(door.gameObject.activeSelf);
        Assert.False(engine.GetComponent<MeshRenderer>().enabled);

        // A part named "Wheel" matches no drop, so it must stay on the hook even after reaching
        // the engine spot.
        Host.Enter(hookCollider, stranger);
        Host.Enter(stranger, engine);
        Assert.True(hook.picked);
    }

    /// <summary>
    /// Builds a trigger box named after the part, with a renderer and a drop component of type T.
    /// It writes the part name into T's public name_to_compare field by reflection. If T lacks that
    /// field, GetField returns null and the test throws.
    /// </summary>
    static BoxCollider Spot<T>(string part, Vector3 at) where T : MonoBehaviour, new()
    {
        var spot = Trigger(Box(part + "Spot"));
        spot.transform.position = at;
        spot.gameObject.AddComponent<MeshRenderer>();
        var drop = spot.gameObject.AddComponent<T>();
        typeof(T).GetField("name_to_compare").SetValue(drop, part);
        return spot;
    }

    [Fact]
    public void Vehicle_controls_drive_only_the_vehicle_that_can_be_controlled()
    {
        // Both cars exist before GetVehicles is called, and the parked one differs only by
        // canControl being false. Its staying at the origin therefore shows that this flag alone
        // keeps it from being driven.
        var controls = Make<CarControls>("CarControls");
        var driven = Make<RCC_CarControllerV3>("Driven");
        var parked = Make<RCC_CarControllerV3>("Parked");
        parked.canControl = false;
        controls.GetVehicles();
        // With full forward and full right input, the driven car must pass 5 units in z and turn
        // more than 30 degrees after one second.
        CF2Input.SetAxis("Vertical", 1);
        CF2Input.SetAxis("Horizontal", 1);

        Host.Run(1);
        Assert.True(driven.transform.position.z > 5);
        Assert.True(driven.transform.eulerAngles.y > 30);
        Near(Vector3.zero, parked.transform.position);
    }

    [Fact]
    public void Loader_unload_tips_the_body_with_sand_and_again_brings_it_back()
    {
        // The body and door are bare transforms. The sand starts inactive so the test can see
        // unloading switch it on.
        var loader = Make<Loader>("Loader");
        loader.body = new GameObject("Body").transform;
        loader.door = new GameObject("Door").transform;
        loader.sandParticles = Make<ParticleSystem>("Sand");
        loader.sandParticles.gameObject.SetActive(false);
        loader.minBody = -40;

        // Before any unload call, the body must stay level.
        Host.Run(0.5f);
        Assert.Equal(0, loader.body.localEulerAngles.z);
        // UnloadLoader toggles. The first call tilts the body toward minBody of -40 and pours sand
        // with more than 900 particles. The second call returns it to about 0 and hides the sand
        // again.
        loader.UnloadLoader();
        Host.Run(2.5f);
        Assert.InRange(loader.angle, -40.5f, -39);
        Assert.True(loader.sandParticles.gameObject.activeSelf);
        Assert.True(loader.sandParticles.maxParticles > 900);
        loader.UnloadLoader();
        Host.Run(2.5f);
        Assert.InRange(loader.angle, -0.5f, 0.5f);
        Assert.False(loader.sandParticles.gameObject.activeSelf);
    }

    [Fact]
    public void Mixture_turns_its_drum_when_on_pours_on_unload_and_stops_when_off()
    {
        var mixture = Make<Mixture>("Mixture");
        mixture.body = new GameObject("Body").transform;
        mixture.body2 = new GameObject("Drum").transform;
        mixture.body3 = new GameObject("Chute").transform;
        mixture.onbtn = Make<Button>("On");
        mixture.offbtn = Make<Button>("Off");
        mixture.unloadbtn = Make<Button>("Unload");
        mixture.particle = Make<ParticleSystem>("Pour");
        mixture.minBody = -30;

        // Half a second after the first On, the drum is not yet reported on, though the On button
        // is already hidden. Calling off then keeps it off and keeps Unload hidden.
        mixture.On();
        Host.Run(0.5f);
        Assert.False(mixture.on);
        Assert.False(mixture.onbtn.gameObject.activeSelf);
        mixture.off();
        Host.Run(1);
        Assert.False(mixture.on);
        Assert.False(mixture.unloadbtn.gameObject.activeSelf);
        // A second On, given 1.5 seconds, sets on, shows Unload and turns the drum past 1 degree.
        mixture.On();
        Host.Run(1.5f);
        Assert.True(mixture.on);
        Assert.True(mixture.unloadbtn.gameObject.activeSelf);
        Assert.True(mixture.body2.localEulerAngles.x > 1);
        mixture.Unload();
        Host.Run(1);
        // localEulerAngles reports angles from 0 to 360, so a body tilted to -20 degrees reads as
        // 340.
        Assert.InRange(mixture.body.localEulerAngles.z, 339, 341);
        Assert.Equal(50, mixture.particle.maxParticles);

        // Turning off must freeze the drum where it is, level the body, drop the pour to 0
        // particles and restore the On button.
        mixture.off();
        float drum = mixture.body2.localEulerAngles.x;
        Host.Run(1.5f);
        Assert.Equal(drum, mixture.body2.localEulerAngles.x);
        // Because of the same wrap, a level body may read just above 0 or just below 360, so both
        // sides are accepted.
        Assert.True(mixture.body.localEulerAngles.z is < 0.5f or > 359.5f);
        Assert.Equal(0, mixture.particle.maxParticles);
        Assert.True(mixture.onbtn.gameObject.activeSelf);
        Assert.False(mixture.unloadbtn.gameObject.activeSelf);
    }

    [Fact]
    public void PalletJack_buttons_and_axis_lift_and_lower_within_their_limits()
    {
        var jack = Make<PalletJack>("PalletJack");
        // Parenting the lifter to the jack makes its localPosition measured in the jack's space.
        jack.lifter = new GameObject("Lifter");
        jack.lifter.transform.SetParent(jack.transform);
        jack.minHand = 0.5f;
        jack.maxHand = 1;

        // Holding Up for two seconds raises the lifter to between 2.2 and 2.25, and releasing the
        // button must keep it there.
        jack.UpPointerDown();
        Host.Run(2);
        jack.UpPointerUp();
        Assert.InRange(jack.lifter.transform.localPosition.y, 2.2f, 2.25f);
        // A PalletHand axis of -0.5 must leave the lifter in place, while -1 for two seconds
        // lowers it to between 0.45 and 0.5.
        CF2Input.SetAxis("PalletHand", -0.5f);
        Host.Run(0.5f);
        Assert.InRange(jack.lifter.transform.localPosition.y, 2.2f, 2.25f);
        CF2Input.SetAxis("PalletHand", -1);
        Host.Run(2);
        Assert.InRange(jack.lifter.transform.localPosition.y, 0.45f, 0.5f);
    }

    [Fact]
    public void RobotArmControl_axes_move_the_hand_within_the_radius()
    {
        var arm = Make<RobotArmControl>("Arm");
        arm.hand = new GameObject("Hand").transform;
        arm.point = new GameObject("Point").transform;
        arm.radius = 0.45f;
        // Only ArmUpDown gets input, so after half a second the hand should rise to between 0.35
        // and 0.45, no higher than the 0.45 radius.
        arm.Up = 1;
        arm.updown = "ArmUpDown";
        arm.leftright = "ArmLeftRight";
        arm.forback = "ArmForwardBack";
        CF2Input.SetAxis("ArmUpDown", 1);

        Host.Run(0.5f);
        Assert.InRange(arm.hand.localPosition.y, 0.35f, 0.45f);
    }

    [Fact]
    public void SpaceShipControls_thrust_lights_the_flames_and_sound_fades_after()
    {
        var ship = Make<SpaceShipControls>("Ship");
        ship.rb = ship.gameObject.AddComponent<Rigidbody>();
        var audio = ship.gameObject.AddComponent<AudioSource>();
        ship.particles = new[] { Make<ParticleSystem>("Flame") };
        ship.gas = "Gas";
        ship.speed = 10;
        CF2Input.SetAxis("Gas", 1);
        // With 0.01 s frames, one second of full gas must bring velocity z to about the speed of
        // 10 and carry the ship past 4 units.
        Host.frameTime = 0.01f;

        Host.Run(1);
        Assert.InRange(ship.rb.velocity.z, 9.9f, 10.1f);
        Assert.True(ship.transform.position.z > 4);
        Assert.True(ship.particles[0].emission.enabled);
        Assert.True(audio.isPlaying);
        // Releasing gas stops flame emission at once. The sound must still play at about half
        // volume after 0.5 s and must have stopped by 1.1 s.
        CF2Input.SetAxis("Gas", 0);
        Host.Run(0.5f);
        Assert.False(ship.particles[0].emission.enabled);
        Assert.True(audio.isPlaying);
        Assert.InRange(audio.volume, 0.4f, 0.6f);
        Host.Run(0.6f);
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void TankHealth_bullets_damage_shake_and_disable_it_and_the_ai_chases()
    {
        var tank = Make<TankHealth>("Tank");
        var hull = tank.gameObject.AddComponent<BoxCollider>();
        var ai = tank.gameObject.AddComponent<RCC_AICarController>();
        // With hitpoints at 2, the test expects one bullet to leave the health bar at 0.5 and the
        // second bullet to disable the tank.
        tank.hitpoints = 2;
        tank.particles = new[] { Make<ParticleSystem>("Smoke") };
        tank.health = Make<Image>("Health");
        tank.camera = new GameObject("Camera").transform;
        tank.camera.position = new Vector3(1, 2, 3);
        // killed counts onDisable invocations, so the later check proves the event fires exactly
        // once.
        int killed = 0;
        tank.onDisable = new UnityEvent();
        tank.onDisable.AddListener(() => killed++);

        // An untagged contact such as the ground must neither damage the tank nor move the AI off
        // FollowWaypoints.
        Host.Enter(Box("Ground"), hull);
        Assert.Equal(RCC_AICarController.AIType.FollowWaypoints, ai._AIType);
        // The first bullet must start the smoke and switch the AI to chasing the player.
        Host.Enter(Box("Bullet1", "Bullet"), hull);
        Assert.True(tank.particles[0].emission.enabled);
        Assert.Equal(RCC_AICarController.AIType.ChasePlayer, ai._AIType);
        // The camera must be shaken away from (1, 2, 3) during the first half second and be back
        // near it by one second.
        Host.Run(0.5f);
        Assert.NotEqual(new Vector3(1, 2, 3), tank.camera.position);
        Host.Run(0.5f);
        Near(new Vector3(1, 2, 3), tank.camera.position);
        Assert.Equal(0.5f, tank.health.fillAmount);
        Assert.True(tank.enabled);
        Host.Enter(Box("Bullet2", "Bullet"), hull);
        Assert.False(tank.enabled);
        Assert.Equal(1, killed);
        // After the tank is disabled, the bar must end at 0 within the next second.
        Host.Run(1);
        Assert.Equal(0, tank.health.fillAmount);
    }

    [Fact]
    public void Magnet_pulls_only_what_is_within_range()
    {
        var magnet = new GameObject("Magnet").transform;
        // Each iron body carries its own Magnet aimed at the shared transform at the origin. The
        // body at 5 units must be pulled toward it while the one at 20 stays at rest, so the
        // pull's reach lies between those distances.
        var near = Pulled(magnet, new Vector3(5, 0, 0));
        var far = Pulled(magnet, new Vector3(20, 0, 0));

        Host.Run(0.5f);
        Assert.True(near.velocity.x < 0);
        Assert.True(near.transform.position.x < 5);
        Assert.Equal(Vector3.zero, far.velocity);
    }

    static Rigidbody Pulled(Transform magnet, Vector3 at)
    {
        var body = Make<Rigidbody>("Iron");
        body.transform.position = at;
        body.gameObject.AddComponent<Magnet>().magnet = magnet;
        return body;
    }

    [Fact]
    public void RoadRoller_roller_follows_the_wheel()
    {
        var roller = Make<RoadRoller>("RoadRoller");
        roller.wheel = new GameObject("Wheel").transform;
        roller.roller = new GameObject("Roller").transform;
        roller.other = new GameObject("Follow").transform;
        // Only the wheel is turned, to 30 degrees of yaw. After five seconds, other must match it
        // within half a degree and roller must have followed to at least 25.
        roller.wheel.eulerAngles = new Vector3(0, 30, 0);

        Host.Run(5);
        Assert.InRange(roller.other.eulerAngles.y, 29.5f, 30.5f);
        Assert.InRange(roller.roller.eulerAngles.y, 25, 30.5f);
    }

    [Fact]
    public void LoadingObjects_counts_matching_objects_in_and_out()
    {
        // The truck zone is a trigger carrying LoadingObjects, and only objects named Sand should
        // count.
        var zone = Trigger(Box("Truck"));
        var loading = zone.gameObject.AddComponent<LoadingObjects>();
        loading.objectName = "Sand";
        var sand = Box("Sand");
        // Shine is a child of the sand so the test can watch it being hidden while the sand is
        // inside.
        var shine = new GameObject("Shine");
        shine.transform.SetParent(sand.transform);
        var rock = Box("Rock");

        // Rock also enters but doesn't match objectName, so the count stays at 1 and the
        // remembered object is the sand.
        Host.Enter(sand, zone);
        Host.Enter(rock, zone);
        Assert.Equal(1, loading.no);
        Assert.Same(sand.gameObject, loading.gameobject);
        Assert.False(shine.activeSelf);
        // Leaving the zone drops the count back to 0 and shows the shine again.
        Host.Exit(sand, zone);
        Assert.Equal(0, loading.no);
        Assert.True(shine.activeSelf);
    }

    [Fact]
    public void PickObjects_loader_contact_is_done_anything_else_failed()
    {
        var pick = Box("Crate");
        pick.gameObject.AddComponent<PickObjects>();
        // Console output is captured to read what PickObjects prints. The finally block restores
        // the real writer even if a contact throws, so later tests print normally.
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try
        {
            Host.Enter(Box("Bucket", "Loader"), pick);
            Host.Enter(Box("Ground"), pick);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Splitting on Environment.NewLine with empty entries removed discards the empty piece
        // after the last line break. That leaves exactly the two messages, in contact order.
        Assert.Equal(new[] { "Mission Done", "Mission Failed" }, printed.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void RaycastChecking_colours_the_ray_on_detect_and_default_otherwise()
    {
        var check = Make<RaycastChecking>("RayCheck");
        check.raypos = new GameObject("RayPos");
        var renderer = check.raypos.AddComponent<MeshRenderer>();
        check.temp = new GameObject("Temp").transform;
        check.name = "Target";
        check.setcolorondetect = Color.green;
        check.setdefaultcolor = new Color(1, 0, 0);
        var target = Box("Target");
        target.transform.position = new Vector3(0, 0, 10);
        // Glass sits between the origin and the target on the Ignore Raycast layer, so the
        // detection asserted below shows the ray passes it.
        var glass = Box("Glass");
        glass.transform.position = new Vector3(0, 0, 1.5f);
        glass.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");

        Host.Run(0.02f);
        Assert.Equal(Color.green, renderer.material.color);
        // Renaming the target away from Target must make the next run fall back to the default
        // colour.
        target.name = "Other";
        Host.Run(0.02f);
        Assert.Equal(check.setdefaultcolor, renderer.material.color);
        target.name = "Target";
        // With a rope assigned, the colour follows its picked flag. It shows the detect colour
        // while picked and the default colour once released, even though the target is still named
        // Target.
        check.rope = Make<AttachOnCollision_QR2>("Hook");
        check.rope.picked = true;
        Host.Run(0.02f);
        Assert.Equal(Color.green, renderer.material.color);
        check.rope.picked = false;
        Host.Run(0.02f);
        Assert.Equal(check.setdefaultcolor, renderer.material.color);
    }
}
