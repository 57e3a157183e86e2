/*
 * Drives the box controllers and the detection scripts one frame at a time: each test sets keys,
 * buttons or axes on Host, calls Host.Step, and checks the force, torque and yaw of the body, the
 * in-box flag, or the values stored in PlayerPrefs. Rigidbody only sums what scripts add, so a
 * later assertion in the same test shows the running total, not that frame's push.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
    /// <summary>
    /// The ragdoll sits ragdollAbove over the box's height, which decides whether the player counts
    /// as in the box.
    /// </summary>
    static BoxController_v2 Box(string player, float height, float ragdollAbove = 0f)
    {
        GameObject box = Obj("Box", height);
        box.AddComponent<Rigidbody>();
        return Host.Add<BoxController_v2>(box, "player", player, "ragdoll", Obj("Ragdoll", height + ragdollAbove).transform);
    }

    [Fact]
    public void Box_on_the_ground_drives_and_turns_with_its_players_keys_buttons_and_axis()
    {
        BoxController_v2 box = Box("player3", 0.1f, 0.5f);
        Rigidbody body = box.GetComponent<Rigidbody>();
        Host.Keys.Add(KeyCode.I);
        Host.Axes["P3_Turn"] = 1f;
        Host.Step();
        Assert.True(box.playerIsInBox);
        Assert.Equal(450f, body.addedForce.z);
        Assert.Equal(2.5, box.transform.eulerAngles.y, 3);

        Host.Keys.Clear();
        Host.Axes.Clear();
        Host.Keys.Add(KeyCode.J);
        Host.Buttons.Add("P3_Reverse");
        Host.Step();
        // Forces only add up, so 0 means this frame added -450, and yaw 0.5 means it turned by -2
        // degrees.
        Assert.Equal(0f, body.addedForce.z);
        Assert.Equal(0.5, box.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void Box_ignores_its_player_while_the_ragdoll_is_out_and_pitches_in_the_air()
    {
        // With the ragdoll 0.9 above, the player is out of the box; the second box, at height 1,
        // is in the air and only pitches.
        BoxController_v2 outOfBox = Box("player1", 0.1f, 0.9f);
        BoxController_v2 inTheAir = Box("player1", 1f);
        Host.Keys.Add(KeyCode.W);
        Host.Axes["P1_Turn"] = 1f;
        Host.Step();
        Assert.False(outOfBox.playerIsInBox);
        Assert.Equal(0f, outOfBox.GetComponent<Rigidbody>().addedForce.z);
        Assert.Equal(0f, outOfBox.transform.eulerAngles.y);
        Assert.Equal(0f, inTheAir.GetComponent<Rigidbody>().addedForce.z);
        Assert.Equal(20f, inTheAir.GetComponent<Rigidbody>().addedTorque.x);
    }

    [Fact]
    public void Player2_box_reads_its_own_axes_and_the_arrow_keys()
    {
        GameObject box = Obj("Player2", 0.1f);
        Rigidbody body = box.AddComponent<Rigidbody>();
        GameObject ragdoll = Obj("Ragdoll", 0.1f);
        // SetParent keeps the ragdoll's world position, and the ragdoll follows the box when the
        // box is moved up below.
        ragdoll.transform.SetParent(box.transform);
        var driver = Host.Add<Player2_BoxController>(box, "ragdoll", ragdoll.transform, "maxDist", 0.8f, "moveSpeed", 4.5f, "rotSpeedMax", 3f);
        Host.Keys.Add(KeyCode.UpArrow);
        Host.Axes["JoystickStearingP2"] = 1f;
        Host.Step();
        Assert.True(driver.player2IsInBox);
        Assert.Equal(450f, body.addedForce.z);
        Assert.Equal(2.5, box.transform.eulerAngles.y, 3);

        box.transform.position = new Vector3(0, 1, 0);
        Host.Axes.Clear();
        Host.Axes["KeyboardFlipP2"] = 1f;
        Host.Step();
        // Force is still 450: nothing forward was added in the air, only the 20 of pitch.
        Assert.Equal(450f, body.addedForce.z);
        Assert.Equal(20f, body.addedTorque.x);
    }

    [Fact]
    public void Control_method_follows_the_last_input_used()
    {
        // Each step checks which of useKeyboard and useController is 1: a keyboard key or mouse
        // button gives keyboard, a joystick button or an axis gives controller.
        Obj("Detect").AddComponent<DetectControlMethod>();
        Host.Keys.Add(KeyCode.W);
        Host.Step();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("useKeyboard"), PlayerPrefs.GetInt("useController")));

        Host.Keys.Clear();
        Host.Keys.Add(KeyCode.JoystickButton7);
        Host.Step();
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("useKeyboard"), PlayerPrefs.GetInt("useController")));

        Host.Keys.Clear();
        Host.MouseButtons.Add(1);
        Host.Step();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("useKeyboard"), PlayerPrefs.GetInt("useController")));

        Host.MouseButtons.Clear();
        Host.Axes["P1_Throttle"] = 0.5f;
        Host.Step();
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("useKeyboard"), PlayerPrefs.GetInt("useController")));
    }

    [Fact]
    public void System_is_detected_as_Linux()
    {
        GameObject system = Obj("System");
        DetectOS os = system.AddComponent<DetectOS>();
        DetectTypeOfController controller = system.AddComponent<DetectTypeOfController>();
        Host.Step();
        // Application.platform reports the machine the tests run on, so these expectations hold on
        // Linux.
        Assert.Equal("_Linux", os.OSUsed);
        Assert.Equal((false, false, true), (os.platformWindows, os.platformOSX, os.platformLinux));
        Assert.Equal((false, false, true), (controller.platformWindows, controller.platformOSX, controller.platformLinux));
    }
}
