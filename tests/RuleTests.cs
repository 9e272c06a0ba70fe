using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void AfterAShopTripTheNextTurnStillWaitsTwoSeconds()
    {
        StartGame();
        Type("S", "wait 1", "S", "wait 1", "N", "wait 1.5");
        Assert.Equal(scene["pview1"].transform.position, Camera.position);
        Type("wait 1");
        Assert.Equal(scene["pview2"].transform.position, Camera.position);
    }
}
