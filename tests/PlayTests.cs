using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void ASignalledRightTurnCostsNoLife()
    {
        Game.Start(3, level: 2);
        Game.Run("tap Controllsnew right", "set rightindicator true", "set checkbuttontightpress true", "wait 0.5");
        Assert.Equal(114, PlayerPrefs.GetInt("life"));
        Assert.Equal(15f, Game.Object("xp").transform.localPosition.y);
    }
}
