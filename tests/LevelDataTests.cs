/*
 * Checks each level in data/levels.json against what ChangeLevel needs: exactly one Spawn,
 * coordinates inside the grid, NextLevel targets that exist, and one to five known enemy names per
 * EnemyPoint.
 */
using System.Linq;
using LAEngine;
using Newtonsoft.Json.Linq;
using Xunit;

public class LevelDataTests
{
    [Fact]
    public void LevelsLoadIntoTheGrid()
    {
        var levels = new LALoader("data/levels.json").GetValue<JObject>("$");     //Как ChangeLevel читает уровни
        Assert.NotNull(levels["Level_0"]);                                          //С него начинает меню
        foreach (var level in levels.Properties())
        {
            var entities = level.Value.Children<JObject>().ToList();
            // With no Spawn, ChangeLevel would place the player at 0,0 from its zero defaults;
            // with two, the later one would win.
            Assert.Single(entities, e => (string)e["type"] == "Spawn");
            foreach (var e in entities)
            {
                // ChangeLevel indexes Grid[y].NullBasedArray[x] directly, so an x outside 0 to 26
                // or a y outside the grid bounds would fail while loading.
                Assert.InRange((int)e["x"], 0, 26);
                Assert.InRange((int)e["y"], levelGridArr.LowerIndex, levelGridArr.UpperIndex);
                if ((string)e["type"] == "NextLevel") Assert.NotNull(levels[(string)e["level"]]);
                if ((string)e["type"] == "EnemyPoint")
                {
                    var enemies = e["enemies"].ToObject<string[]>();
                    Assert.InRange(enemies.Length, 1, 5);                           //Мест для врагов в UseObject.StartBattle
                    Assert.All(enemies, n => Assert.Contains(n, new[] { "Skeleton", "TreeEnemy", "Golem" }));
                }
            }
        }
    }
}
