/*
 * Loads a JSON file into memory, then reads and replaces values by SelectToken path. Edits stay in
 * memory until SaveFile writes the whole document back.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LAEngine
{
    public class LALoader
    {
        internal JObject jObj;
        internal string path;
        public LALoader(string path) {
            this.path = path;
            this.jObj = JObject.Parse(File.ReadAllText(path, Encoding.UTF8));
        }
        public TL GetValue<TL>(string key) {
            var result = default(TL);
            var token = this.jObj.SelectToken(key);
            // A missing key prints a message and returns default(TL), such as 0 for int or null
            // for string, which a caller cannot tell apart from a stored default.
            if (token == null) {
                Console.WriteLine("Такого ключа не существует!");
            } else
                result = token.ToObject<TL>();
            return result;
        }
        public void SetValue<TL>(string key, TL val) {
            var token = JToken.FromObject(val as object);
            var key_val = this.jObj.SelectToken(key);
            // Only existing tokens are replaced. A path that isn't present is reported, and
            // nothing is added.
            if (key_val == null) {
                Console.WriteLine("Такого ключа " + key + " не существует!");
            } else
                key_val.Replace(token);
        }
        public void SaveFile() {
            // JObject.ToString() writes indented JSON over the whole file.
            File.WriteAllText(this.path, this.jObj.ToString(), Encoding.UTF8);
        }
    }
}
