using UnityEngine;

/// <summary>
/// The build settings, each scene built in code with its fields set as Unity's inspector would:
/// 0 the title, 1 the level, 2 game over.
/// </summary>
public static class Scenes {

    /// <summary>
    /// The numbers are the scene indices Host.LoadScene and Host.scene use; the tests load 1 for
    /// the level and expect 2 after a kill.
    /// </summary>
    public static void Register() {
        Host.AddScene(0, Title);
        Host.AddScene(1, Level);
        Host.AddScene(2, GameOverScene);
    }

    private static void Title() {
        Make("StartGame", 0, 0, null).AddComponent<StartGame>();
        GameObject title = Make("Title", 0, 0, null);
        // Starts opaque white; the fade test expects alpha to end back at 1.
        title.AddComponent<GUIText>().color = new Color { r = 1, g = 1, b = 1, a = 1 };
        title.AddComponent<FadeText>();
    }

    private static void GameOverScene() {
        Make("GameOver", 0, 0, null).AddComponent<GameOver>();
    }

    /// <summary>
    /// Player (0,0), torch (1,0), sound zone (0,2.5), door (0,5) with vents (0,3.5) and (0,6.5),
    /// spawn zone (0,8), monster and waypoints on y=14 from x=-4 to 4, exit (0,20).
    /// </summary>
    private static void Level() {
        GameObject player = Make("Player", 0, 0, null);
        player.tag = "Player";
        Shape(player, 0.3f, false);
        player.AddComponent<SpriteRenderer>().sprite = Blank("Player");
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerInput>();
        PlayerAnimationController animation = player.AddComponent<PlayerAnimationController>();
        animation.m_IdleAnimation = Animation("Idle", player);
        animation.m_WalkAnimation = Animation("Walk", player);

        GameObject steps = Make("Footsteps", 0, 0, player);
        steps.AddComponent<AudioSource>();
        Footsteps footsteps = steps.AddComponent<Footsteps>();
        footsteps._WalkSound = Noise("WalkSound", 2, steps);
        footsteps._RunSound = Noise("RunSound", 4, steps);
        GameObject breathing = Make("Breathing", 0, 0, player);
        breathing.AddComponent<AudioSource>();
        breathing.AddComponent<Breathing>();

        GameObject scent = Make("Scent", 0, 0, null);
        scent.tag = "Scent";
        scent.AddComponent<ScentWaypoint>();
        Shape(scent, 0.2f, true);
        // The template stays inactive so Find and tag searches skip it; the trail's own waypoints
        // appear under Scents.
        scent.SetActive(false);
        PlayerScent trail = player.AddComponent<PlayerScent>();
        trail._WaypointPrefab = scent;
        trail._Parent = Make("Scents", 0, 0, null).transform;

        GameObject playerTorch = Make("PlayerTorch", 0, 0, player);
        playerTorch.AddComponent<SpriteRenderer>().sprite = Blank("TorchLight");
        // Inactive until the torch is taken, which also keeps GameObject.Find from reaching it.
        playerTorch.SetActive(false);

        GameObject camera = Make("Main Camera", 0, 0, null);
        // Depth -10 puts the camera in front of the z = 0 plane, and the follow test expects it to
        // stay there.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraFollow>()._TrackedObject = player.transform;
        Make("GameState", 0, 0, null).AddComponent<GameState>();

        GameObject door = Make("Door", 0, 5, null);
        door.tag = "Door";
        door.AddComponent<SpriteRenderer>();
        // Solid while closed; opening makes it a trigger.
        Shape(door, 0.5f, false);
        Door doorScript = door.AddComponent<Door>();
        doorScript._OpenImage = Blank("DoorOpen");
        doorScript._ClosedImage = Blank("DoorClosed");
        // The vents sit 1.5 either side of the door at y = 5.
        doorScript.m_TopVent = Make("TopVent", 0, 6.5f, null).transform;
        doorScript.m_BottomVent = Make("BottomVent", 0, 3.5f, null).transform;
        doorScript.m_TopVent.gameObject.tag = doorScript.m_BottomVent.gameObject.tag = "Ventilation";

        GameObject torch = Make("Torch", 1, 0, null);
        torch.layer = LayerMask.NameToLayer("Interactable");
        torch.AddComponent<SpriteRenderer>().sprite = Blank("Torch");
        Shape(torch, 0.3f, true);
        Torch torchScript = torch.AddComponent<Torch>();
        torchScript._Door = door;
        torchScript._PlayerTorch = playerTorch;
        torchScript._AnimationController = animation;
        torchScript._Idle = Animation("TorchIdle", player);
        torchScript._Walk = Animation("TorchWalk", player);

        GameObject sound = Make("SoundZone", 0, 2.5f, null);
        Shape(sound, 0.5f, true);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<AudioTrigger>();

        GameObject monster = Make("Monster", 0, 14, null);
        Shape(monster, 0.4f, false);
        monster.AddComponent<SpriteRenderer>().sprite = Blank("Monster");
        MonsterController controller = monster.AddComponent<MonsterController>();
        controller.m_RoamState = monster.AddComponent<RoamState>();
        controller.m_ChaseState = monster.AddComponent<ChaseState>();
        controller.m_AttackState = monster.AddComponent<AttackState>();
        controller.m_VictoryState = monster.AddComponent<VictoryState>();
        controller.m_InvestigateState = monster.AddComponent<InvestigateState>();
        controller.m_SearchState = monster.AddComponent<SearchState>();
        controller.m_AttackState._Sound = Timer("AttackSound", monster);
        controller.m_InvestigateState._Sound = Timer("InvestigateSound", monster);
        controller.m_SearchState._Sound = Timer("SearchSound", monster);
        // The senses repeat the monster's (0,14) because Make takes world coordinates.
        Shape(Make("Sight", 0, 14, monster), 3, true).gameObject.AddComponent<SenseSight>();
        // Hearing 1 plus the run noise radius 4 reaches 5 units; with the walk noise radius 2 it
        // reaches only 3.
        Shape(Make("Hearing", 0, 14, monster), 1, true).gameObject.AddComponent<SenseHearing>();
        Shape(Make("Smell", 0, 14, monster), 1, true).gameObject.AddComponent<SenseSmell>();

        GameObject waypoints = Make("Waypoints", 0, 0, null);
        Waypoint first = null, last = null;
        // Five waypoints at x = -4, -2, 0, 2, 4, each linked to the next.
        for (int x = -4; x <= 4; x += 2) {
            Waypoint waypoint = Make("Waypoint", x, 14, waypoints).AddComponent<Waypoint>();
            if (last)
                last.m_Next = waypoint.transform;
            else
                first = waypoint;
            last = waypoint;
        }
        // Closes the ring back to x = -4; the loop always runs, so first and last are set.
        last.m_Next = first.transform;
        controller._InitialWaypoint = first.gameObject;
        controller.m_RoamState.m_AllWaypoints = waypoints;
        // Deactivated after wiring; MonsterSpawn holds it, since Find cannot reach it while
        // inactive.
        monster.SetActive(false);

        GameObject spawn = Make("MonsterSpawn", 0, 8, null);
        Shape(spawn, 1, true);
        spawn.AddComponent<MonsterSpawn>().m_Monster = monster;
        GameObject exit = Make("Exit", 0, 20, null);
        Shape(exit, 1, true);
        exit.AddComponent<CompleteZone>();
    }

    /// <summary>
    /// Position is world space, set before parenting, which Unity's parent setter keeps; children
    /// are placed by their own coordinates.
    /// </summary>
    private static GameObject Make(string name, float x, float y, GameObject parent) {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (parent)
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Returns the collider so callers can chain on it.
    /// </summary>
    private static CircleCollider2D Shape(GameObject go, float radius, bool trigger) {
        CircleCollider2D collider = go.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return collider;
    }

    /// <summary>
    /// Only a name; the tests tell sprites apart by it.
    /// </summary>
    private static Sprite Blank(string name) {
        return new Sprite { name = name };
    }

    /// <summary>
    /// Two blank frames on a child of the player, whose sprite it draws.
    /// </summary>
    private static SpriteAnimation Animation(string name, GameObject player) {
        SpriteAnimation animation = Make(name, 0, 0, player).AddComponent<SpriteAnimation>();
        // Frames are named name + 0 and name + 1, e.g. TorchWalk0 and TorchWalk1.
        animation.m_AnimationFrames = new Sprite[] { Blank(name + "0"), Blank(name + "1") };
        return animation;
    }

    /// <summary>
    /// A noise zone tagged Sound, off until Footsteps turns it on.
    /// </summary>
    private static GameObject Noise(string name, float radius, GameObject steps) {
        GameObject noise = Make(name, 0, 0, steps);
        noise.tag = "Sound";
        Shape(noise, radius, true).enabled = false;
        return noise;
    }

    private static SoundTimer Timer(string name, GameObject monster) {
        GameObject go = Make(name, 0, 14, monster);
        go.AddComponent<AudioSource>();
        return go.AddComponent<SoundTimer>();
    }
}
