/*
 * Starts the game: it sets the working directory, opens the window and shows the menu background.
 * It then creates the shared transition screen and the main menu, routes key presses to the player
 * and runs the window loop.
 */
using System;
using System.IO;
using System.Windows.Input;
using WPFObjects;

namespace LAEngine
{
    /// <summary>
    /// Запуск игры
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);  //Картинки и данные открываются по относительным путям
            GraphWPFBase.GraphWPFBase.InitWindow("Little Adventure");
            LAGD.backgroundPic = new PictureWPF(0, 0, "img\\main_menu.png");
            LAGD.TransPic = new TransitionPic();
            LAGD.TransPic.ToFront();                                                //Экран перехода выше всех объектов, и новых тоже
            LAEngine.DrawMainMenu();
            GraphWPFBase.GraphWPFBase.MainWindow.KeyDown += (s, e) => KeyDown(e.Key);
            GraphWPFBase.GraphWPFBase.Run();
        }
        /// <summary>
        /// Передаёт нажатую клавишу игроку
        /// </summary>
        internal static void KeyDown(Key k)
        {
            var p = LAGD.Player;
            // Player stays null until the first level loads, and CombatField sets isBlocked, so
            // keys do nothing in the menu or during battle.
            if (p == null || p.isBlocked) return;
            switch (k)
            {
                case Key.E: p.UseGrid(); break;
                case Key.W: case Key.Up: p.MoveOn(0, -1, "up"); break;
                case Key.S: case Key.Down: p.MoveOn(0, 1, "down"); break;
                case Key.A: case Key.Left: p.MoveOn(-1, 0, "left"); break;
                case Key.D: case Key.Right: p.MoveOn(1, 0, "right"); break;
            }
        }
    }
}
