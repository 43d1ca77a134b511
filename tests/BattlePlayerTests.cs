/*
 * Checks that a new BattlePlayer's AddAction returns true only on every second call, over four
 * calls.
 */
using LAEngine;
using Xunit;

public class BattlePlayerTests
{
    [Fact]
    public void PlayerActsEverySecondTurnAtAgilityFive()
    {
        var p = new BattlePlayer();                                     //Открывает data/userdata.json
        Assert.Equal(new[] { false, true, false, true }, new[] { p.AddAction(), p.AddAction(), p.AddAction(), p.AddAction() });
    }
}
