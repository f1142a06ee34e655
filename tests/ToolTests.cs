/*
 * Tests for standalone camera, effect, minimap and AI scripts, each built from scratch on a
 * freshly launched host and then stepped with fixed frame times. Each test makes bare objects with
 * Program.Make, attaches the script under test, calls Program.Activate and advances time with
 * Host.Frame or Host.Run. Input is faked through Input.Press, PressButton and mousePosition, and
 * printed output is captured with Play.Printed.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class ToolTests
{
    [Fact]
    public void Cameras()
    {
        Host.Launch(Program.Scenes);
        GameObject target = Program.Make("Target"), dungeon = Program.Make("DungeonCamera"), follow = Program.Make("FollowCamera");
        dungeon.transform.position = new Vector3(0, 0, -10);
        dungeon.AddComponent<DungeonCamera>().target = target;
        follow.transform.position = new Vector3(0, 0, -10);
        follow.AddComponent<FollowCamera>().target = target;
        GameObject look = Program.Make("LookAt");
        look.AddComponent<LookAt>().target = target.transform;
        Program.Activate();
        Host.Frame(0.5f);

        // At (5,0,-10), the dungeon camera must turn atan(5/10) = 26.565° to face the target at
        // (10,0,0).
        target.transform.position = new Vector3(10, 0, 0);
        target.transform.eulerAngles = new Vector3(0, 90, 0);
        Host.Frame(0.5f);
        Assert.Equal((5f, 0f, -10f), (dungeon.transform.position.x, dungeon.transform.position.y, dungeon.transform.position.z));
        Assert.Equal(26.565, dungeon.transform.eulerAngles.y, 3);
        // The follow camera stays 10 units from the target: offsets of -7.071 in x and z give a
        // distance of 10 at a 45° yaw, halfway toward the target's new 90° heading.
        Assert.Equal(2.929, follow.transform.position.x, 3);
        Assert.Equal(-7.071, follow.transform.position.z, 3);
        Assert.Equal(45, follow.transform.eulerAngles.y, 3);
        Assert.Equal(90, look.transform.eulerAngles.y, 3);
        Host.Frame(1);
        // After the extra second it has settled 10 units behind the target along +x, at the
        // origin, with a yaw of 90°.
        Assert.Equal(0, follow.transform.position.x, 3);
        Assert.Equal(0, follow.transform.position.z, 3);
        Assert.Equal(90, follow.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void SpriteScroller()
    {
        Host.Launch(Program.Scenes);
        GameObject sprite = Program.Make("Sprite");
        Renderer spriteRenderer = sprite.AddComponent<Renderer>();
        sprite.AddComponent<SpriteScroller>();
        Program.Activate();
        Host.Run(2, 0.5f);
        // The offset moves only along x, so y stays 0.
        Vector2 offset = spriteRenderer.material.GetTextureOffset("_MainTex");
        Assert.Equal(4.1f, offset.x, 4);
        Assert.Equal(0, offset.y);
    }

    [Fact]
    public void Screenshot()
    {
        Host.Launch(Program.Scenes);
        Program.Make("ScreenCap").AddComponent<ScreenCap>();
        Program.Activate();
        // The stored counter numbers the file, Screen4.png, and is then raised to 5 for the next
        // capture.
        PlayerPrefs.SetInt("Screen", 4);
        Input.Press(KeyCode.Return);
        Assert.Contains("Screen4.png at supersize 5", Play.Printed(() => Host.Frame(0.1f)));
        Assert.Equal(5, PlayerPrefs.GetInt("Screen"));
    }

    [Fact]
    public void Reload()
    {
        Jaldevo.GameManager game = Play.Level("Level2");
        game.gameObject.AddComponent<Testing>();
        Input.Press(KeyCode.R);
        Host.Frame(0.1f);
        // A destroyed Unity object compares equal to null, so this shows that pressing R replaced
        // the old GameManager.
        Assert.True(game == null);
        Assert.Equal(("Level2", 3), (Application.loadedLevelName, Application.loadedLevel));
    }

    [Fact]
    public void Ocean()
    {
        // Each call launches a new host, so the two renders share no objects and differ only in
        // whether the ocean is present.
        string PostRender(bool withOcean)
        {
            Host.Launch(Program.Scenes);
            if (withOcean)
                Program.Make("Ocean").AddComponent<TritonUnity>();
            GameObject view = Program.Make("OceanCamera");
            view.AddComponent<Camera>();
            view.AddComponent<TritonRenderer>();
            Program.Activate();
            return Play.Printed(() => Host.Frame(0.1f));
        }
        Assert.Contains("Ocean drawn", PostRender(true));
        Assert.DoesNotContain("Ocean drawn", PostRender(false));
    }

    [Fact]
    public void HeadBob()
    {
        Host.Launch(Program.Scenes);
        MonoBehaviour head = Program.Make("Head").AddComponent<MouseAimCamera>();
        Program.Activate();
        Host.Frame(0.03f);
        // The asserted offsets trace a linear rise and fall: 0.1 × 0.09/0.2 = 0.045 on the way up,
        // the peak of 0.1, then 0.1 − 0.1 × 0.18/0.2 = 0.01 on the way down, and finally 0.
        bl_LerpControlledBob bob = new bl_LerpControlledBob { BobDuration = 0.2f, BobAmount = 0.1f };
        head.StartCoroutine(bob.DoBobCycle());
        Host.Run(0.09f, 0.03f);
        Assert.Equal(0.045f, bob.Offset(), 4);
        Host.Run(0.12f, 0.03f);
        Assert.Equal(0.1f, bob.Offset(), 4);
        Host.Run(0.18f, 0.03f);
        Assert.Equal(0.01f, bob.Offset(), 4);
        Host.Frame(0.03f);
        Assert.Equal(0, bob.Offset());
    }

    [Fact]
    public void MinimapItems()
    {
        Host.Launch(Program.Scenes);
        GameObject view = Program.Make("MainCamera", null, "MainCamera");
        view.AddComponent<Camera>();
        view.transform.position = new Vector3(0, 10, 0);
        view.transform.eulerAngles = new Vector3(90, 0, 0);
        Program.Make("Ground").AddComponent<BoxCollider>().size = new Vector3(4, 1, 4);
        bl_MiniMap miniMap = Program.Make("MiniMap").AddComponent<bl_MiniMap>();
        GameObject example = Program.Make("Example");
        example.AddComponent<bl_MMExampleManager>();
        example.AddComponent<bl_CreateItemExample>();
        Program.Activate();

        // The pointer sits 108 pixels right of centre, and the downward ray from the camera at
        // height 10 meets the top face of the ground at (1, 0.5, 0).
        Input.mousePosition = new Vector3(960 + 108, 540, 0);
        Input.PressButton("Fire1");
        Host.Frame(0.1f);
        Assert.Equal(1, miniMap.transform.childCount);
        Vector3 item = miniMap.transform.GetChild(0).position;
        Assert.Equal(1, item.x, 3);
        Assert.Equal(0.5, item.y, 3);
        Assert.Equal(0, item.z, 3);
        // At the screen edge the ray passes beyond the 4-unit ground, so nothing is hit and no
        // second item is added.
        Input.mousePosition = new Vector3(1920, 540, 0);
        Input.PressButton("Fire1");
        Host.Frame(0.1f);
        Assert.Equal(1, miniMap.transform.childCount);
        Input.Press(KeyCode.H);
        Assert.Contains("hit effect played", Play.Printed(() => Host.Frame(0.1f)));
    }

    [Fact]
    public void WanderingBot()
    {
        Host.Launch(Program.Scenes);
        GameObject bot = Program.Make("Bot");
        NavMeshAgent agent = bot.AddComponent<NavMeshAgent>();
        bot.AddComponent<bl_RandomBot>();
        bot.transform.position = new Vector3(100, 0, 100);
        Program.Activate();
        Host.Frame(0.1f);
        Vector3 first = agent.destination;
        Assert.InRange((first - new Vector3(100, 0, 100)).magnitude, 0, 50);
        // Waits until the agent has no path left, up to 200 frames, so the test cannot hang.
        for (int frames = 0; agent.hasPath && frames < 200; frames++)
            Host.Frame(0.1f);
        Assert.Equal(first, bot.transform.position);
        // One more frame makes the bot choose a new destination within 50 units of the first.
        Host.Frame(0.1f);
        Assert.True(agent.hasPath);
        Assert.NotEqual(first, agent.destination);
        Assert.InRange((agent.destination - first).magnitude, 0, 50);
    }
}
