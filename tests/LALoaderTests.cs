/*
 * Round-trips a temporary JSON file through LALoader: reads values by JSONPath, gets defaults for
 * absent keys, updates one key, saves, then rereads the file with a second loader to confirm that
 * only the existing key changed.
 */
using System.IO;
using LAEngine;
using Xunit;

public class LALoaderTests
{
    [Fact]
    public void ReadsSetsAndSavesValues()
    {
        // A random file name in the temp folder avoids clashing with other files, and the finally
        // block deletes it even when an assertion fails.
        var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
        File.WriteAllText(path, "{ \"player\": { \"hp\": 20, \"name\": \"Герой\" } }");
        try
        {
            var l = new LALoader(path);
            Assert.Equal(20, l.GetValue<int>("$.player.hp"));
            Assert.Equal("Герой", l.GetValue<string>("$.player.name"));
            Assert.Equal(0, l.GetValue<int>("$.player.gold"));          //Нет ключа - значение по умолчанию
            Assert.Null(l.GetValue<string>("$.missing"));

            l.SetValue("$.player.hp", 15);
            l.SetValue("$.player.gold", 99);                              //Нет ключа - файл не меняется
            l.SaveFile();

            var r = new LALoader(path);
            Assert.Equal(15, r.GetValue<int>("$.player.hp"));
            Assert.Equal("Герой", r.GetValue<string>("$.player.name"));
            // Reading gold as object gives null, so the earlier SetValue on an absent path added
            // nothing to the saved file.
            Assert.Null(r.GetValue<object>("$.player.gold"));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
