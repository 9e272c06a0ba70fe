using UnityEngine;
using Xunit;

// Globaldata and the stand-in engine are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InventoryTests
{
    [Fact]
    public void ItemsAreAddedAndRemovedByPlayerName()
    {
        Engine.Clear();
        var inventory = new GameObject("Inventory").AddComponent<Inventory>();
        var syringe = new GameObject("Syringe");
        Engine.RunFrame();

        Assert.True(inventory.addItem("Player 2", syringe));
        Assert.False(inventory.addItem("Player 4", syringe));
        Assert.True(inventory.removeItem("Player 2", syringe));
        Assert.False(inventory.removeItem("Player 2", syringe));
    }
}
