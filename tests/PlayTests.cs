/*
 * Plays the game with no save and checks the HUD, the controls, the following camera, the FPS
 * label and the minimap from what the program prints. "stick x y" sets the joystick, "tap" presses
 * the car button and "goto" moves the player next to a named object; Views keeps only the camera
 * lines so a test can index them by command.
 */
using System.Linq;
using Xunit;

public class PlayTests
{
    // The view printed after each command, in order.
    static string[] Views(string output) => output.Split('\n').Where(l => l.StartsWith("view: ")).ToArray();

    [Fact]
    public void DialogShowsALineEveryFourSecondsWithTheHudHidden()
    {
        // While Boss talks, the HUD is hidden and the joystick turned off and reset to 0 0; the
        // second line is not there at 3.9 s but is by 4.1 s, and the HUD comes back after the last
        // line.
        Host.Seen(Host.Play(null, "stick 0 1; goto Boss; wait 3.9; wait 0.2; wait 4.2").output,
            "joystick: shown, at 0 1", "> goto Boss", "bottom: There are deal for you", "money: hidden", "health bar: hidden",
            "weapon: hidden", "action buttons: hidden", "joystick: shown, off, at 0 0", "map: hidden", "Boss: faces 90",
            "> wait 0.2", "bottom: If you do", "> wait 4.2", "Ad: asked for", "money: 0 RUB", "health bar: shown",
            "weapon: shown", "action buttons: shown", "joystick: shown, at 0 0", "map: around Player: Dealer yellow");
    }

    [Fact]
    public void CarsAreEnteredAndLeftWithTheButton()
    {
        string output = Host.Play(null, "goto VAZ2107; wait 0.5; tap; wait 1; tap; goto PAZ (Traffic); wait 0.5; tap; wait 1").output;
        Host.Seen(output, "> goto VAZ2107", "button: shown", "> tap", "car controls: shown", "joystick: hidden",
            "map: around VAZ2107: Boss red", "view: camera 13.0 behind VAZ2107 at (9.0, 0.0, 20.0)", "> tap",
            "car controls: hidden", "joystick: shown", "map: around Player: Boss red", "view: camera 8.0 behind Player at (7.5, 0.0, 20.0)",
            "> goto PAZ (Traffic)", "> tap", "top speed 80 km/h");
        // The bus's own driving stops with the player at its wheel.
        string[] views = Views(output);
        // The last tap enters the bus, and the view after the final 1 s wait is the same as the
        // view right after the tap.
        Assert.Equal(views[^2], views[^1]);
    }

    [Fact]
    public void TheStickWalksAndTurnsThePlayer()
    {
        string[] views = Views(Host.Play(null, "stick 0 1; wait 2; stick 0 0; wait 1; stick 1 0; wait 1; stick 0 0; goto Boss").output);
        // Two seconds at full forward stick walk the player 4 m along z, so 2 m per second.
        Assert.StartsWith("view: camera 8.0 behind Player at (0.0, 0.0, 4.0) heading 0", views[1]);
        // With the stick centred, one more second leaves the view unchanged: the walk stops at
        // once.
        Assert.Equal(views[2], views[3]);
        // A sideways stick turns and moves the player together: one second ends at (1.4, 0, 3.6)
        // facing 61.
        Assert.Equal("view: camera 8.0 behind Player at (1.4, 0.0, 3.6) heading 141, facing 61", views[5]);
        // goto moves the player to Boss and changes the heading to 270, while the facing of 61 is
        // kept.
        Assert.Equal("view: camera 8.0 behind Player at (1.5, 0.0, 20.0) heading 270, facing 61", views[7]);
    }

    [Fact]
    public void TheCameraFollowsThePlayerOrTheCarAtItsDistance()
    {
        // Views 5 and 6 come after entering VAZ2107 and after driving it to Boss; view 10 comes
        // after entering the bus.
        string[] views = Views(Host.Play(null, "stick 1 0; wait 1; stick 0 0; goto VAZ2107; wait 0.5; tap; goto Boss; tap; " +
            "goto PAZ (Traffic); wait 0.5; tap").output);
        // The facing set by one second of sideways stick is kept when the stick is released.
        Assert.EndsWith("facing 61", views[2]);
        Assert.Contains("camera 13.0 behind VAZ2107 at (9.0, 0.0, 20.0) heading 0, facing 0", views[5]);
        // Driving to Boss moves the car to the player's place there, (1.5, 0, 20), with the car
        // turned to 270.
        Assert.Contains("camera 13.0 behind VAZ2107 at (1.5, 0.0, 20.0) heading 270, facing 270", views[6]);
        // The bus is followed from farther off than the car (16 against 13) and the car from
        // farther than the player (13 against 8).
        Assert.Contains("camera 16.0 behind PAZ (Traffic)", views[10]);
    }

    [Fact]
    public void FpsLabelShowsTheFrameTimeAndRate()
    {
        // At 60 fps a frame takes 1000 / 60 = 16.7 ms.
        Assert.Contains("FPSDisplay: 16.7 ms (60 fps)", Host.Play(null, "wait 2").output);
    }

    [Fact]
    public void MapPlacesMarkersAroundThePlayerAndFarOnesOnItsEdge()
    {
        string output = Host.Play(null, "wait 0.1; goto Boss; wait 9").output;
        // Boris 20 m north of the centre; the dealer 123 m west, held on the edge 90 pixels from it.
        Host.Seen(output, "MiniMap: Boss at 1190 72", "> wait 9", "MiniMap: Dealer at 1101 105");
    }
}
