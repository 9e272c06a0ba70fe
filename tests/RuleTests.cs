/*
 * Tests game rules on a scene built by Play, whose constructor resets every player to 5 lives and
 * 100 money. Each test types player commands, with "wait" lines advancing time, then checks
 * Globaldata, the revolver's cylinder, the camera or the printed output. Some tests write
 * Globaldata or revolver fields directly between commands to reach a branch without playing up to
 * it.
 */
using DefaultNamespace;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the features rest on.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// Money in player order 1, 2, 3, built fresh on each read so Assert.Equal compares values.
    /// </summary>
    int[] Money => new[] { Globaldata.Spieler1Money, Globaldata.Spieler2Money, Globaldata.Spieler3Money };

    [Fact]
    public void PurchasesNeedTheMoneyAndChargeOnlyTheCurrentPlayer()
    {
        StartGame();
        Load(true, false, false, false, false, false);
        Globaldata.Spieler1Money = 199;
        // With 199 money, J changes neither player 1's money nor the single loaded cartridge.
        Type("J");
        Assert.Equal((199, 1), (Globaldata.Spieler1Money, Cartridges));
        // After N passes the turn, H charges only player 2 (100 to 0) and loads a second
        // cartridge.
        Type("N", "wait 3", "H");
        Assert.Equal(new[] { 199, 0, 100 }, Money);
        Assert.Equal(2, Cartridges);
        Type("N", "wait 3");
        Globaldata.Spieler3Money = 300;
        Revolver.isLoaded = false;
        // Player 3 now has 300 and an unloaded revolver; M takes all 300 and raises lives from 5
        // to 6.
        Type("M");
        Assert.Equal(new[] { 199, 0, 0 }, Money);
        Assert.Equal(6, Globaldata.Spieler3Leben);
    }

    [Fact]
    public void TheTurnPassesOverADeadPlayerAndWrapsToPlayerOne()
    {
        StartGame();
        // With player 2 dead, N skips from pview1 to pview3; the next N wraps back to pview1.
        Globaldata.Spieler2Leben = 0;
        Type("N");
        Assert.Equal("pview3", Globaldata.currentPlayer.name);
        Type("wait 3", "N");
        Assert.Equal("pview1", Globaldata.currentPlayer.name);
    }

    [Fact]
    public void ABlankMovesToTheNextChamberAndPassesTheTurn()
    {
        StartGame();
        // Chamber 0 is blank and chamber 1 live, so the first pull clicks and the next player's
        // pull fires.
        Load(false, true, false, false, false, false);
        Assert.Contains("Trigger Pulled: Empty chamber", Type("F"));
        Assert.Equal(1, Revolver.currentChamber);
        Assert.Equal("pview2", Globaldata.currentPlayer.name);
        Type("wait 3");
        Assert.Contains("Trigger Pulled: Bullet fired", Type("F"));
    }

    [Fact]
    public void AShotAtTheLastLifePlaysNoPainAndRemovesThePlayer()
    {
        StartGame();
        // One life left, so the next hit must play Die rather than Pain and destroy player3.
        Globaldata.Spieler3Leben = 1;
        Type("D", "wait 3");
        Load(true, false, false, false, false, false);
        var shot = Type("F", "wait 1");
        Assert.DoesNotContain("Wwise event Pain", shot);
        Assert.Contains("player3anim animation metarig|Die", shot);
        Assert.Null(GameObject.Find("player3"));
    }

    [Fact]
    public void AfterAShopTripTheNextTurnStillWaitsTwoSeconds()
    {
        StartGame();
        // After two S commands, N still leaves the camera at pview1 after 1.5 seconds and moves it
        // to pview2 by 2.5.
        Type("S", "wait 1", "S", "wait 1", "N", "wait 1.5");
        Assert.Equal(scene["pview1"].transform.position, Camera.position);
        Type("wait 1");
        Assert.Equal(scene["pview2"].transform.position, Camera.position);
    }

    [Theory]
    [InlineData(58, 2)]
    [InlineData(357, 0)]
    public void TheWheelPaysTheSectionOfItsAngleRoundedToTenDegrees(float angle, int section)
    {
        var wheel = scene["Wheel"].GetComponent<SpinningWheelScript>();
        // Player 1 shot themself, so the turn has passed to player 2.
        Globaldata.currentPlayer = scene["pview2"];
        wheel.SpinWheel();
        // The first step has run; the next one turns the wheel by this much and, so slowed, stops it.
        var lastStep = (wheel.spinSpeed - wheel.deceleration * Time.deltaTime) * Time.deltaTime;
        wheel.deceleration = 1e6f;
        wheel.transform.rotation = Quaternion.Euler(-90, angle - lastStep, 0);
        Type("wait 0.1");
        Assert.Equal(section, wheel.sectionIndex);
        // The section's prize is added to player 1's starting 100.
        Assert.Equal(100 + wheel.prizes[section], Globaldata.Spieler1Money);
    }

    [Fact]
    public void TheSyringeHealsUpToFiveAndRefusesAnUnknownHolder()
    {
        // At the full 5 lives, E leaves player 1 at 5.
        Type("E");
        Assert.Equal(5, Globaldata.Spieler1Leben);
        Globaldata.Spieler1Leben = 2;
        // Passing the revolver as holder prints the error and leaves player 1 at 2 lives.
        scene["Syringe"].GetComponent<Syringe>().Use(scene["Revolver"]);
        Assert.Contains("Error: player not found", Output);
        Assert.Equal(2, Globaldata.Spieler1Leben);
    }
}
