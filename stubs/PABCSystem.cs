// Замена модуля PABCSystem из PascalABC.NET: только вызываемые игрой функции.
using System;

namespace PABCSystem
{
    public static class PABCSystem
    {
        public static void Writeln(object o) { Console.WriteLine(o); }
        /// <summary>
        /// Подстрока как в Паскале: index считается от 1, не больше count символов, "" если ничего не попало
        /// </summary>
        public static string Copy(string s, int index, int count)
        {
            int start = Math.Max(index, 1) - 1;
            if (count <= 0 || start >= s.Length) return "";
            return s.Substring(start, Math.Min(count, s.Length - start));
        }
        public static int Round(double x) { return (int)Math.Round(x); }
        public static int Floor(double x) { return (int)Math.Floor(x); }
        public static double Sqrt(double x) { return Math.Sqrt(x); }
    }
}
