/*
 * Checks the monster's behaviour by running the level scene frame by frame. The constructor loads
 * scene 1 and picks out the monster that MonsterSpawn holds, its controller and the player's
 * transform. Tests then move the player or monster by hand and step 0.02 s frames through Run, or
 * call SendMessage and DoorHit to switch states at once. Assertions read the controller's state
 * objects through IsActive and the monster's position. The expected numbers depend on where this
 * scene places the spawn zone, waypoints, door and vents.
 */
using UnityEngine;
using Xunit;

public class MonsterTests : LevelTest {

    private readonly GameObject m_Monster;
    private readonly MonsterController m_Controller;
    private readonly Transform m_Player;

    public MonsterTests() {
        Host.LoadScene(1);
        // The monster comes from the spawn's m_Monster field; the first test expects it to be
        // inactive when the scene loads.
        m_Monster = GameObject.Find("MonsterSpawn").GetComponent<MonsterSpawn>().m_Monster;
        m_Controller = m_Monster.GetComponent<MonsterController>();
        m_Player = GameObject.Find("Player").transform;
    }

    /// <summary>
    /// Places the monster, activates it and runs one frame, so its components have seen the new
    /// position before a test's own steps begin.
    /// </summary>
    private void Wake(float x, float y) {
        m_Monster.transform.position = new Vector3(x, y, 0);
        m_Monster.SetActive(true);
        Run(1);
    }

    [Fact]
    public void EnteringTheSpawnZoneWakesTheMonsterAfterItsDelayOnce() {
        // At y 8 the player is outside the spawn zone; 150 frames (3 s) show the monster does not
        // wake by itself.
        m_Player.position = new Vector3(0, 8, 0);
        Run(150);
        Assert.False(m_Monster.activeInHierarchy);
        // One frame at the origin enters the zone and the next line leaves it; 60 frames (1.2 s)
        // is as long as the test allows for the wake delay.
        m_Player.position = new Vector3(0, 0, 0);
        Run(1);
        m_Player.position = new Vector3(0, 8, 0);
        Run(60);
        Assert.True(m_Monster.activeInHierarchy);
        // After the monster is switched off by hand, 200 frames (4 s) show the zone does not wake
        // it a second time.
        m_Monster.SetActive(false);
        Run(200);
        Assert.False(m_Monster.activeInHierarchy);
    }

    [Fact]
    public void ItRoamsTheWaypointChainAndJumpsToAWaypointAfterItsTeleportTime() {
        Wake(0, 14);
        Run(100);
        Assert.True(m_Controller.m_RoamState.IsActive());
        Assert.Same(GameObject.Find("Waypoints").transform.GetChild(1).gameObject, m_Controller.m_RoamState.m_RoamPoint);
        // Speed 0 and a position far from every waypoint mean walking cannot bring it back to y
        // 14, so only the teleport can; 660 frames is 13.2 s.
        m_Controller.m_RoamState.m_Speed = 0;
        m_Monster.transform.position = new Vector3(0, 30, 0);
        Run(660);
        Assert.Equal(14, m_Monster.transform.position.y);
        // These x values are the waypoint positions at y 14 in this scene.
        Assert.Contains(m_Monster.transform.position.x, new float[] { -4, -2, 0, 2, 4 });
    }

    [Fact]
    public void SeeingThePlayerItChasesAndOutOfRangeItRoams() {
        Wake(0, 14);
        // The player is 2.5 below the monster. One frame of sight starts the chase, and 10 frames
        // (0.2 s) should bring the monster 0.5 to 1.5 closer.
        m_Player.position = new Vector3(0, 11.5f, 0);
        Run(1);
        Assert.True(m_Controller.m_ChaseState.IsActive());
        Run(10);
        Assert.InRange(m_Monster.transform.position.y, 12.5f, 13.5f);
        m_Player.position = new Vector3(0, 0, 0);
        Run(1);
        Assert.True(m_Controller.m_RoamState.IsActive());
    }

    [Fact]
    public void CatchingThePlayerItAttacksAndTheKillEndsInGameOver() {
        Wake(0, 14);
        m_Player.position = new Vector3(0, 12, 0);
        Run(15);
        Assert.True(m_Controller.m_AttackState.IsActive());
        // The loop is capped at 50 frames, so an attack that never kills fails the assertion and
        // does not hang.
        for (int i = 0; i < 50 && PlayerController.Instance.IsAlive(); i++)
            Run(1);
        Assert.True(m_Controller.m_VictoryState.IsActive());
        // LoadLevel only queues the scene, so one more frame is needed before scene 2, game over,
        // is current.
        Run(1);
        Assert.Equal(2, Host.scene);
    }

    [Fact]
    public void ANoiseTakesItToWhereThePlayerWasHeardThenItRoams() {
        Wake(0, 14);
        m_Player.position = new Vector3(0, 9.5f, 0);
        // Holding LeftShift and S for one frame makes a running noise; the player's position in
        // that frame is the spot the monster should reach.
        Run(1, KeyCode.LeftShift, KeyCode.S);
        Vector3 heard = m_Player.position;
        Assert.True(m_Controller.m_InvestigateState.IsActive());
        // The player moves out of reach so the monster can only head to the heard spot; the loop
        // waits up to 100 frames (2 s) for it to go back to roaming.
        m_Player.position = new Vector3(6, 0, 0);
        for (int i = 0; i < 100 && !m_Controller.m_RoamState.IsActive(); i++)
            Run(1);
        Assert.True(m_Controller.m_RoamState.IsActive());
        Assert.True(Vector2.Distance(heard, m_Monster.transform.position) < 0.5f);
    }

    [Fact]
    public void SmellingScentItFollowsTheTrailToItsEndWaitsThenRoams() {
        // Walking right for 50 frames lays a scent trail. Disabling PlayerScent stops new scents,
        // so the last child stays the end of the trail.
        m_Player.position = new Vector3(1, 14, 0);
        Run(50, KeyCode.D);
        m_Player.GetComponent<PlayerScent>().enabled = false;
        m_Player.position = new Vector3(0, 0, 0);
        Transform scents = GameObject.Find("Scents").transform;
        Transform end = scents.GetChild(scents.childCount - 1);
        Wake(0, 14);
        Assert.True(m_Controller.m_SearchState.IsActive());
        // While it searches, the monster's collider is off; it must be on again once it roams.
        Assert.False(m_Monster.GetComponent<Collider2D>().enabled);
        Run(50);
        Assert.True(m_Controller.m_SearchState.IsActive());
        Assert.True(Vector2.Distance(end.position, m_Monster.transform.position) < 0.5f);
        Run(100);
        Assert.True(m_Controller.m_RoamState.IsActive());
        Assert.True(m_Monster.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void MeetingADoorItCrossesThroughTheFarVent() {
        // With the first waypoint at y 2, the door lies between the monster at y 6 and its target;
        // within 4 frames it should come out near y 3.4.
        GameObject.Find("Waypoints").transform.GetChild(0).position = new Vector3(0, 2, 0);
        Wake(0, 6);
        Run(4);
        Assert.InRange(m_Monster.transform.position.y, 3.3f, 3.5f);
    }

    [Fact]
    public void StateSoundsPlayAtMostOncePerInterval() {
        Wake(0, 14);
        AudioSource sound = GameObject.Find("InvestigateSound").GetComponent<AudioSource>();
        // Speed 0 keeps the investigation from moving. Lost followed at once by Heard must stay
        // silent, and after 210 frames (4.2 s) the sound may play again.
        m_Controller.m_InvestigateState.m_Speed = 0;
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Heard);
        Assert.True(sound.isPlaying);
        sound.Stop();
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Lost);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Heard);
        Assert.False(sound.isPlaying);
        Run(210);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Lost);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Heard);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void MessagesSwitchStatesOnlyWhereTheControllerAllows() {
        Wake(0, 14);
        // A new GameObject named Scent gives Smelt a target. Smelt is expected to be ignored
        // during chase, attack and victory, and Heard during search, while Attack is accepted from
        // search.
        m_Controller.LoadGameObject(new GameObject("Scent"));
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Sighted);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Smelt);
        Assert.True(m_Controller.m_ChaseState.IsActive());
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Attack);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Smelt);
        Assert.True(m_Controller.m_AttackState.IsActive());
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Killed);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Smelt);
        Assert.True(m_Controller.m_VictoryState.IsActive());
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Lost);
        Assert.True(m_Controller.m_RoamState.IsActive());
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Smelt);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Heard);
        Assert.True(m_Controller.m_SearchState.IsActive());
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Attack);
        Assert.True(m_Controller.m_AttackState.IsActive());
    }

    [Fact]
    public void VentsLieAcrossTheDoorOnEitherAxisAndAChaseReappearsAfterTwoSeconds() {
        Door door = GameObject.Find("Door").GetComponent<Door>();
        Wake(1, 5);
        door.YAxisVents = false;
        // With the vents on the x axis, a door hit at (1, 5) puts the monster at y 3.5 at once.
        m_Controller.DoorHit(door.gameObject);
        Assert.Equal(3.5f, m_Monster.transform.position.y);

        door.YAxisVents = true;
        m_Player.position = new Vector3(0, 8.5f, 0);
        m_Controller.SendMessage(MonsterController.MonsterMessages.Message_Sighted);
        m_Controller.DoorHit(door.gameObject);
        // During a chase it stays at 3.5 and out of chase through 95 frames (1.9 s); by 105 frames
        // (2.1 s) it has reappeared, chasing and closer to the player at 8.5.
        Run(95);
        Assert.Equal(3.5f, m_Monster.transform.position.y);
        Assert.False(m_Controller.m_ChaseState.IsActive());
        Run(10);
        Assert.InRange(m_Monster.transform.position.y, 6.5f, 7.5f);
        Assert.True(m_Controller.m_ChaseState.IsActive());
    }

    [Fact]
    public void SightTakesAtMostOneDoorJumpASecond() {
        Wake(0, 10);
        // Roaming is frozen and 60 frames (1.2 s) pass, so a first sighting through the door is
        // allowed to jump to 3.5. The second sighting two frames later, well under a second, must
        // leave it at 8.
        m_Controller.m_RoamState.m_Speed = 0;
        Run(60);
        m_Monster.transform.position = new Vector3(0, 8, 0);
        Run(1);
        Assert.Equal(3.5f, m_Monster.transform.position.y);
        m_Monster.transform.position = new Vector3(0, 10, 0);
        Run(1);
        m_Monster.transform.position = new Vector3(0, 8, 0);
        Run(1);
        Assert.Equal(8, m_Monster.transform.position.y);
    }
}
