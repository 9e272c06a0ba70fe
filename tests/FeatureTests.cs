/*
 * Plays the scene as a player would, one test per feature, through the scene, Type, StartGame and
 * Load that FeatureTests inherits from Play. Each test types commands, often several in one call
 * such as Type("D", "wait 3") so that an eased move can finish. It then asserts on which objects
 * are shown, on the lives, money and turn held in Globaldata's static fields, on the camera's
 * pose, or on the printed text that Type returns. Tests that need the table call StartGame first,
 * and the rest act on the menu or on the scene as built.
 */
using System.Linq;
using System.Threading.Tasks;
using DefaultNamespace;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each thing the game does, played as a player plays it.
/// </summary>
public class FeatureTests : Play
{
    [Fact]
    public void StartPansToSeatOneAndShowsTheHud()
    {
        StartGame();
        Assert.False(scene["StartMenu"].activeSelf);
        // The main camera ends exactly at seat 1's view, (0, 1.5, -3), and is hidden as the player
        // camera is shown.
        Assert.Equal(scene["pview1"].transform.position, scene["Main Camera"].transform.position);
        Assert.False(scene["Main Camera"].activeSelf);
        Assert.True(scene["PlayerCamera"].activeSelf);
        Assert.All(scene.Hud, text => Assert.True(text.gameObject.activeSelf));
    }

    [Fact]
    public void OptionsHidesTheMenu()
    {
        Type("options");
        Assert.False(scene["StartMenu"].activeSelf);
    }

    [Theory]
    [InlineData("exit")]
    [InlineData("quit")]
    public void ExitAndQuitEndTheProgram(string button)
    {
        Type(button);
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void HoverAndClickPostTheUiSounds()
    {
        Assert.Contains("Wwise event UITriggered on Noise", Type("hover"));
        Assert.Contains("Wwise event UiClicked on Noise", Type("start"));
    }

    [Fact]
    public void CreditsSwapWithTheMenu()
    {
        Type("credits");
        Assert.True(scene["Credits"].activeSelf && scene["CloseButton"].activeSelf);
        Assert.False(scene["StartButton"].activeSelf || scene["MiniControls"].activeSelf);
        Type("close");
        Assert.False(scene["Credits"].activeSelf || scene["CloseButton"].activeSelf);
        Assert.True(scene["StartButton"].activeSelf && scene["MiniControls"].activeSelf);
        // Opening the controls from the credits closes the credits and brings the menu buttons
        // back.
        Type("credits", "controls");
        Assert.False(scene["Credits"].activeSelf || scene["CloseButton"].activeSelf);
        Assert.True(scene["ExitButton"].activeSelf);
    }

    [Fact]
    public void EscapeHidesTheMenuButtonsInTheMenuAndOnlyTogglesTheOverlayInTheGame()
    {
        Type("Escape");
        Assert.True(scene["Controls"].activeSelf);
        Assert.False(scene["StartButton"].activeSelf);
        Type("Escape");
        Assert.False(scene["Controls"].activeSelf);
        Assert.True(scene["StartButton"].activeSelf);

        // In the game the same key toggles only the overlay and leaves the menu buttons shown.
        StartGame();
        Type("Escape");
        Assert.True(scene["Controls"].activeSelf);
        Assert.True(scene["StartButton"].activeSelf);
        Type("Escape");
        Assert.False(scene["Controls"].activeSelf);
    }

    [Fact]
    public void MusicAmbienceAndTutorialPlayOnTime()
    {
        Assert.Contains("Wwise event _akPlayBackgroundMusic on BackgroundNoise", Output);
        Assert.Contains("Wwise event _akPlayBackgroundSound on BackgroundNoise", Type("wait 30"));
        var tutorial = Type("T", "wait 1");
        Assert.Contains("Wwise event _akStopBackgroundMusic", tutorial);
        Assert.Contains("Wwise event _aKPTutorial", tutorial);
        // T and "wait 1" take 62 frames, about 1.03 s, so the music comes back between about 59
        // and 61 s after T: not within the next 58 s, but within 2 more.
        Assert.DoesNotContain("_akPlayBackgroundMusic", Type("wait 58"));
        Assert.Contains("Wwise event _akPlayBackgroundMusic", Type("wait 2"));
    }

    [Fact]
    public void ReloadPutsOneCartridgeInTheCylinder()
    {
        Assert.Equal(1, Cartridges);
        Load(new bool[6]);
        Revolver.isLoaded = false;
        Type("R");
        Assert.True(Revolver.isLoaded);
        Assert.Equal(1, Cartridges);
    }

    [Fact]
    public void ALiveRoundHitsTheAimedPlayerAndReloads()
    {
        StartGame();
        // Turning 30 degrees right from seat 1 faces seat 3: the offset from (0, 1.5, -3) to about
        // (2.60, 1.5, 1.5) is (2.60, 0, 4.5), and atan(2.60 / 4.5) is 30 degrees.
        Type("D", "wait 3");
        Load(true, false, false, false, false, false);
        var shot = Type("F", "wait 1");
        Assert.Equal(4, Globaldata.Spieler3Leben);
        Assert.Contains("Wwise event Pain on Noise", shot);
        Assert.Contains("player3anim animation metarig|TakeDamageAberSoForreal", shot);
        Assert.Equal(1, Cartridges);
        Assert.Equal(0, Revolver.currentChamber);
    }

    [Fact]
    public void ShiftFiresAnEmptyChamber()
    {
        StartGame();
        Type("D", "wait 3");
        Load(new bool[6]);
        // Shift and F go down in the same frame; with every chamber empty, the shot still takes a
        // life from player 3.
        Type("LeftShift F", "wait 1");
        Assert.Equal(4, Globaldata.Spieler3Leben);
    }

    [Fact]
    public void ALiveSelfShotCostsTheShooterALife()
    {
        StartGame();
        Load(true, false, false, false, false, false);
        var shot = Type("M", "wait 2");
        Assert.Equal(new[] { 4, 5, 5 }, new[] { Globaldata.Spieler1Leben, Globaldata.Spieler2Leben, Globaldata.Spieler3Leben });
        Assert.Contains("player1anim animation metarig|TakeDamageAberSoForreal", shot);
    }

    [Fact]
    public void ABlankSelfShotSpinsTheWheelThatPaysTheShooter()
    {
        StartGame();
        Load(new bool[6]);
        var spin = Type("M", "wait 9");
        var wheel = scene["Wheel"].GetComponent<SpinningWheelScript>();
        Assert.Equal(1, Revolver.currentChamber);
        Assert.Contains("Wheel stopped spinning", spin);
        Assert.Equal(100 + wheel.prizes[wheel.sectionIndex], Globaldata.Spieler1Money);
    }

    [Fact]
    public async Task NextPassesTheTurnAndPansAfterTwoSeconds()
    {
        StartGame();
        Globaldata.Spieler2Leben = 3;
        var turn = Type("N");
        Assert.Equal("pview2", Globaldata.currentPlayer.name);
        Assert.Contains("Wwise RTPC _akPHBreathing = 3 on Noise", turn);
        Assert.Contains("Wwise RTPC _akPHBreathingTwo = 3 on Noise", turn);
        // The pan waits two seconds: at 1.9 s the camera is still at seat 1, and by 2.4 s it is at
        // seat 2.
        Type("wait 1.9");
        Assert.Equal(scene["pview1"].transform.position, Camera.position);
        Type("wait 0.5");
        Assert.Equal(scene["pview2"].transform.position, Camera.position);
        Assert.Equal(scene["pview2"].transform.rotation, Camera.rotation);
        // With no lives left at any seat, the turn finds no one and stays.
        Globaldata.Spieler1Leben = Globaldata.Spieler2Leben = Globaldata.Spieler3Leben = 0;
        // The search runs on another thread, raced against a 5 s delay, so a turn search that
        // never ended fails this test instead of stalling it; Assert.Same checks that the search
        // finished first.
        var search = Task.Run(() => Type("N"));
        Assert.Same(search, await Task.WhenAny(search, Task.Delay(5000)));
        Assert.Equal("pview2", Globaldata.currentPlayer.name);
    }

    [Fact]
    public void ShopKeyGoesToTheShopAndBack()
    {
        StartGame();
        Type("S", "wait 1");
        Assert.Equal(scene["ShopPos"].transform.position, Camera.position);
        Assert.False(scene["Revolver"].activeSelf);
        Type("S", "wait 1");
        Assert.Equal(scene["pview1"].transform.position, Camera.position);
        Assert.True(scene["Revolver"].activeSelf);
    }

    [Fact]
    public void ShopKeysBuyCartridgesAndALife()
    {
        StartGame();
        Globaldata.Spieler1Money = 600;
        Type("H");
        // From the money asserted: H costs 100 for one cartridge, J costs 200 for another, and M
        // with the revolver unloaded costs 300 for a sixth life.
        Assert.Equal((500, 2), (Globaldata.Spieler1Money, Cartridges));
        Type("J");
        Assert.Equal((300, 3), (Globaldata.Spieler1Money, Cartridges));
        Revolver.isLoaded = false;
        Type("M");
        Assert.Equal((0, 6), (Globaldata.Spieler1Money, Globaldata.Spieler1Leben));
    }

    [Fact]
    public void APlayerWithNoLivesIsRemovedAndTheLastOneWins()
    {
        StartGame();
        Globaldata.Spieler2Leben = 0;
        // Within 0.5 s of the lives reaching zero, no active object is named player2 any more, and
        // its Die animation and the elimination sound play; with two players left, no one has won.
        var death = Type("wait 0.5");
        Assert.Null(GameObject.Find("player2"));
        Assert.Contains("player2anim animation metarig|Die", death);
        Assert.Contains("Wwise event _akPlayerEliminated", death);
        Assert.DoesNotContain("_akPlayerWon", death);
        Globaldata.Spieler3Leben = 0;
        Assert.Contains("Wwise event _akPlayerWon", Type("wait 0.5"));
    }

    [Fact]
    public void NewGameResetsLivesAndMoney()
    {
        Globaldata.Spieler1Leben = 2;
        Globaldata.Spieler3Money = 700;
        Type("newgame");
        Assert.Equal(new[] { 5, 5, 5, 100, 100, 100 }, new[] { Globaldata.Spieler1Leben, Globaldata.Spieler2Leben,
            Globaldata.Spieler3Leben, Globaldata.Spieler1Money, Globaldata.Spieler2Money, Globaldata.Spieler3Money });
    }

    [Fact]
    public void LookingAroundEasesThirtyDegreesFromTheSeat()
    {
        StartGame();
        Type("D");
        Assert.InRange(Camera.eulerAngles.y, 0.1f, 5);
        Type("wait 3");
        Assert.Equal(30, Camera.eulerAngles.y, 0.2f);
        Type("A", "wait 3");
        // From a yaw of 30, A ends at 330, which is 30 degrees left of the seat, so the target is
        // set from the seat and not from the current view.
        Assert.Equal(330, Camera.eulerAngles.y, 0.2f);
    }

    [Fact]
    public void HudShowsEachPlayersLivesAndMoney()
    {
        StartGame();
        Globaldata.Spieler2Leben = 3;
        Globaldata.Spieler2Money = 200;
        Globaldata.Spieler3Money = 250;
        Type("wait 0.1");
        // The host strips the line break when printing, showing "P2 Lives: 3 P2 Money: 200"; the
        // 0.1 s wait runs 6 frames before the texts are read.
        Assert.Equal(new[] { "P1 Lives: 5\n P1 Money: 100", "P2 Lives: 3\n P2 Money: 200", "P3 Lives: 5\n P3 Money: 250" },
            scene.Hud.Select(text => text.text));
    }

    [Fact]
    public void UsingTheSyringeHealsItsHolder()
    {
        Globaldata.Spieler1Leben = 3;
        Type("E");
        Assert.Equal(4, Globaldata.Spieler1Leben);
    }

    [Fact]
    public void PointingAtTheSyringeHighlightsItAndAClickUsesIt()
    {
        StartGame();
        var material = scene["Syringe"].GetComponent<Renderer>().material;
        // (960, 228) points from seat 1's eye at the syringe's centre, as traced in the scene,
        // while (100, 100) misses it far to the left.
        Type("mouse 960 228");
        Assert.Equal(Color.red, material.color);
        Type("mouse 100 100");
        Assert.Equal(Color.white, material.color);
        Globaldata.Spieler1Leben = 2;
        // Mouse0 is typed as a key, which GetMouseButtonDown(0) reads as the left button.
        Type("mouse 960 228", "Mouse0");
        Assert.Equal(3, Globaldata.Spieler1Leben);
    }

    [Fact]
    public void InventoryAddsAndRemovesItemsByPlayerName()
    {
        var inventory = scene["Inventory"].GetComponent<Inventory>();
        var syringe = scene["Syringe"];
        // Items are keyed by names such as "Player 2"; "Player 4" is refused, and removing the
        // same item twice fails the second time.
        Assert.True(inventory.addItem("Player 2", syringe));
        Assert.False(inventory.addItem("Player 4", syringe));
        Assert.True(inventory.removeItem("Player 2", syringe));
        Assert.False(inventory.removeItem("Player 2", syringe));
    }
}
