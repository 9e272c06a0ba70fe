using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job of the design, played as a player plays it.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void EscapeHidesTheMenuButtonsInTheMenuAndOnlyTogglesTheOverlayInTheGame()
    {
        Type("Escape");
        Assert.True(scene["Controls"].activeSelf);
        Assert.False(scene["StartButton"].activeSelf);
        Type("Escape");
        Assert.False(scene["Controls"].activeSelf);
        Assert.True(scene["StartButton"].activeSelf);

        StartGame();
        Type("Escape");
        Assert.True(scene["Controls"].activeSelf);
        Assert.True(scene["StartButton"].activeSelf);
        Type("Escape");
        Assert.False(scene["Controls"].activeSelf);
    }
}
