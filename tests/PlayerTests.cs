/*
 * Checks the title, level and game-over scenes. Each test loads a scene through Host, holds keys
 * for a number of 0.02 s frames through Run, then reads positions, sprite names, sound flags and
 * collider flags. Expected distances are speed times frame count. The tests treat keys as held
 * only during the Run that names them, so a following Run without keys checks what happens on
 * release.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : LevelTest {

    [Fact]
    public void SpaceOnTheTitleStartsTheLevel() {
        Host.LoadScene(0);
        Run(1, KeyCode.Space);
        Assert.Equal(1, Host.scene);
    }

    [Fact]
    public void TitleTextFadesToItsMinimumAndBackUp() {
        Host.LoadScene(0);
        GUIText text = GameObject.Find("Title").GetComponent<GUIText>();
        float lowest = 1;
        // 450 frames is 9 s. Alpha must stay between 50/255 and 1 the whole time, reach exactly
        // 50/255 and end back at 1.
        for (int i = 0; i < 450; i++) {
            Run(1);
            Assert.InRange(text.color.a, 50 / 255f, 1);
            lowest = System.Math.Min(lowest, text.color.a);
        }
        Assert.Equal(50 / 255f, lowest);
        Assert.Equal(1, text.color.a);
    }

    [Fact]
    public void KeysTurnAndMoveThePlayerAndStrafe() {
        Host.LoadScene(1);
        Transform player = GameObject.Find("Player").transform;
        // 10 frames (0.2 s) of A turn the player to 90 degrees and move it 0.8 left, 4 units a
        // second. Q's 5 frames move it 0.4 down, and S's 10 frames move it 0.8 further.
        Run(10, KeyCode.A);
        Assert.Equal(90, player.eulerAngles.z);
        Assert.Equal(-0.8f, player.position.x, 3);
        Run(5, KeyCode.Q);
        Assert.Equal(-0.4f, player.position.y, 3);
        Run(10, KeyCode.S);
        Assert.Equal(180, player.eulerAngles.z);
        Assert.Equal(-1.2f, player.position.y, 3);
    }

    [Fact]
    public void LeftShiftRunsFasterWithBreathing() {
        Host.LoadScene(1);
        AudioSource breathing = GameObject.Find("Breathing").GetComponent<AudioSource>();
        // 10 running frames reach y 1.4, 7 units a second against walking's 4. Breathing stops in
        // the first frame without keys.
        Run(10, KeyCode.LeftShift, KeyCode.W);
        Assert.Equal(1.4f, GameObject.Find("Player").transform.position.y, 3);
        Assert.True(breathing.isPlaying);
        Run(1);
        Assert.False(breathing.isPlaying);
    }

    [Fact]
    public void WalkAndIdleAnimationsPlayOnThePlayersSprite() {
        Host.LoadScene(1);
        SpriteRenderer sprite = GameObject.Find("Player").GetComponent<SpriteRenderer>();
        Run(15, KeyCode.W);
        // The sprite's name shows which animation is playing.
        Assert.Equal("Walk0", sprite.sprite.name);
        Run(15);
        Assert.Equal("Idle0", sprite.sprite.name);
    }

    [Fact]
    public void FootstepsTurnOnTheWalkOrRunNoiseZoneAndBothOffWhenStopped() {
        Host.LoadScene(1);
        Collider2D walk = GameObject.Find("WalkSound").GetComponent<Collider2D>();
        Collider2D run = GameObject.Find("RunSound").GetComponent<Collider2D>();
        Run(5, KeyCode.W);
        Assert.True(GameObject.Find("Footsteps").GetComponent<AudioSource>().isPlaying);
        Assert.True(walk.enabled && !run.enabled);
        // Adding LeftShift swaps the walk noise zone for the run zone within a single frame.
        Run(1, KeyCode.W, KeyCode.LeftShift);
        Assert.True(!walk.enabled && run.enabled);
        Run(1);
        Assert.False(GameObject.Find("Footsteps").GetComponent<AudioSource>().isPlaying);
        Assert.False(walk.enabled || run.enabled);
    }

    [Fact]
    public void TheCameraFollowsThePlayerAtItsOwnDepth() {
        Host.LoadScene(1);
        Run(20, KeyCode.W);
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(GameObject.Find("Player").transform.position.y, camera.y);
        Assert.Equal(-10, camera.z);
    }

    [Fact]
    public void SpaceOpensTheDoorInReachAndAgainClosesIt() {
        Host.LoadScene(1);
        // D then Space takes the torch, as the torch test shows. 60 frames of W bring the player
        // to the door, and an empty frame releases the keys.
        Run(1, KeyCode.D);
        Run(1, KeyCode.Space);
        Run(60, KeyCode.W);
        Run(1);
        GameObject door = GameObject.Find("Door");
        Assert.Equal("DoorClosed", door.GetComponent<SpriteRenderer>().sprite.name);

        Run(1, KeyCode.Space);
        Assert.Equal("DoorOpen", door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(door.GetComponent<Collider2D>().isTrigger);
        // GetKeyDown needs the key to be up in the previous frame, so a frame without keys must
        // come between the two Space presses.
        Run(1);
        Run(1, KeyCode.Space);
        Assert.Equal("DoorClosed", door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(door.GetComponent<Collider2D>().isTrigger);
    }

    [Fact]
    public void TakingTheTorchLightsItSwapsTheAnimationsAndMakesTheDoorUsable() {
        Host.LoadScene(1);
        Run(1, KeyCode.D);
        // Taking the torch moves the door from layer 0 to layer 8 and replaces the scene's Torch
        // with PlayerTorch.
        Assert.Equal(0, GameObject.Find("Door").layer);
        Run(1, KeyCode.Space);
        Assert.NotNull(GameObject.Find("PlayerTorch"));
        Assert.Null(GameObject.Find("Torch"));
        Assert.Equal(8, GameObject.Find("Door").layer);
        Run(15, KeyCode.W);
        Assert.Equal("TorchWalk0", GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ThePlayerLeavesALinkedTrailOfScentThatFades() {
        Host.LoadScene(1);
        Transform scents = GameObject.Find("Scents").transform;
        Run(1);
        GameObject first = scents.GetChild(0).gameObject;
        Run(30, KeyCode.W);
        Assert.Equal(2, scents.childCount);
        Assert.Same(scents.GetChild(1), first.GetComponent<Waypoint>().GetNext());
        // 230 more frames (4.6 s) let the first scent fade; == null is what reports it as
        // destroyed.
        Run(230);
        Assert.True(first == null);
    }

    [Fact]
    public void ASoundZonePlaysOnEntryAgainOnlyAfterItsIntervalAndOnceWhenSet() {
        Host.LoadScene(1);
        Transform player = GameObject.Find("Player").transform;
        AudioSource sound = GameObject.Find("SoundZone").GetComponent<AudioSource>();
        AudioTrigger trigger = GameObject.Find("SoundZone").GetComponent<AudioTrigger>();
        // Silences the sound, steps out to the origin and back into the zone at y 2.5, and returns
        // whether that entry played it.
        System.Func<bool> enter = () => {
            sound.Stop();
            player.position = new Vector3(0, 0, 0);
            Run(1);
            player.position = new Vector3(0, 2.5f, 0);
            Run(1);
            return sound.isPlaying;
        };
        Assert.True(enter());
        Assert.False(enter());
        // 500 frames (10 s) outlast the replay interval. With m_PlayOnce set, the same wait still
        // leaves the zone silent.
        Run(500);
        Assert.True(enter());
        trigger.m_PlayOnce = true;
        Run(500);
        Assert.False(enter());
    }

    [Fact]
    public void ReachingTheExitReturnsToTheTitle() {
        Host.LoadScene(1);
        GameObject.Find("Player").transform.position = new Vector3(0, 18, 0);
        // From y 18, 15 frames of W (0.3 s) reach the exit.
        Run(15, KeyCode.W);
        Assert.Equal(0, Host.scene);
        Assert.NotNull(GameObject.Find("Title"));
    }

    [Fact]
    public void OnGameOverRRestartsTheLevelAndTReturnsToTheTitle() {
        Host.LoadScene(2);
        Run(1, KeyCode.R);
        Assert.Equal(1, Host.scene);
        Host.LoadScene(2);
        Run(1, KeyCode.T);
        Assert.Equal(0, Host.scene);
    }

    /// <summary>
    /// No scene holds a Probe, so Probe.Instance has to create one.
    /// </summary>
    private class Probe : Singleton<Probe> {}

    [Fact]
    public void ASingletonFindsTheOneInTheSceneOrMakesOneThatOutlivesLoads() {
        Host.LoadScene(1);
        Assert.Same(GameObject.Find("GameState").GetComponent<GameState>(), GameState.Instance);
        Probe made = Probe.Instance;
        Assert.NotNull(made);
        Host.LoadScene(0);
        // The implicit bool conversion checks that the made Probe survived the scene load.
        Assert.True(made);
        Assert.Same(made, Probe.Instance);
    }
}
