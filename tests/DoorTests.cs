using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DoorTests {

    public DoorTests() {
        Host.Clear();
        Scenes.Register();
    }

    internal static void Run(int frames, params KeyCode[] keys) {
        for (int i = 0; i < frames; i++)
            Host.Frame(0.02f, keys);
    }

    [Fact]
    public void SpaceOpensTheDoorInReachAndAgainClosesIt() {
        Host.LoadScene(1);
        Run(1);
        Run(1, KeyCode.D);
        Run(1, KeyCode.Space);
        Run(60, KeyCode.W);
        Run(1);
        GameObject door = GameObject.Find("Door");
        Assert.Equal("DoorClosed", door.GetComponent<SpriteRenderer>().sprite.name);

        Run(1, KeyCode.Space);
        Assert.Equal("DoorOpen", door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(door.GetComponent<Collider2D>().isTrigger);
        Run(1);
        Run(1, KeyCode.Space);
        Assert.Equal("DoorClosed", door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(door.GetComponent<Collider2D>().isTrigger);
    }
}
