// Замена модуля GraphWPFBase из PascalABC.NET: окно игры и вызовы в его потоке.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GraphWPFBase
{
    public static class GraphWPFBase
    {
        internal static Application app;
        internal static Window MainWindow;
        internal static Canvas Host;            //Холст окна, на нём лежат все объекты

        /// <summary>
        /// Создаёт приложение и окно: холст 1296x768 (27x16 клеток по 48 px)
        /// </summary>
        public static void InitWindow(string title)
        {
            app = new Application();
            Host = new Canvas { Width = 1296, Height = 768, Background = Brushes.Black, ClipToBounds = true };
            MainWindow = new Window { Title = title, Content = Host, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
            Host.MouseDown += (s, e) =>
            {
                var p = e.GetPosition(Host);        //1 - левая кнопка, 2 - правая
                WPFObjects.WPFObjects.MouseDown(p.X, p.Y, e.ChangedButton == MouseButton.Left ? 1 : e.ChangedButton == MouseButton.Right ? 2 : 0);
            };
            Host.MouseUp += (s, e) =>
            {
                var p = e.GetPosition(Host);        //Кнопка, которая ещё нажата, 0 если никакая
                WPFObjects.WPFObjects.MouseUp(p.X, p.Y, e.LeftButton == MouseButtonState.Pressed ? 1 : e.RightButton == MouseButtonState.Pressed ? 2 : 0);
            };
        }
        public static void Run() { app.Run(MainWindow); }
        public static object Invoke(Delegate d, params object[] args) { return app.Dispatcher.Invoke(d, args); }
        public static T Invoke<T>(Func<T> f) { return app.Dispatcher.Invoke(f); }
        public static double InvokeReal(Func<double> f) { return Invoke<double>(f); }
    }
}
