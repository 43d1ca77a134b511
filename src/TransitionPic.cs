/*
 * Covers the window with a black rectangle with centred white text, drawn over everything during
 * transitions. Show stores a callback and makes the screen visible; Hide hides it and runs that
 * callback once. With a delay, a timer hides it after that many milliseconds. Without one, CanHide
 * tells callers whether the screen may be dismissed.
 */
using System.Windows.Media;
using Timers;
using WPFObjects;

namespace LAEngine
{
    /// <summary>
    /// Экран перехода: чёрный прямоугольник на всё окно с надписью по центру
    /// </summary>
    public class TransitionPic : ITransitionPic
    {
        internal RectangleWPF pic;
        internal bool canHide;
        internal StartCombatCallback callback;                     //Вызывается после скрытия

        public TransitionPic()
        {
            pic = new RectangleWPF(0, 0, 1296, 768, Colors.Black);
            LAEngine.ApplyFontSettings(pic);
            pic.FontColor = Colors.White;
            pic.Visible = false;
        }
        public void Show(StartCombatCallback p = null, int delay = -1)
        {
            // An empty message with no delay leaves the screen up until Hide is called directly.
            Show("", delay, p);
        }
        public void Show(string message, int delay = -1, StartCombatCallback p = null)
        {
            pic.Text = message;
            pic.Visible = true;
            callback = p;
            // For example, Show("Defeat") gives true, while Show(cb, 1500) gives false and relies
            // on the timer.
            canHide = delay == -1 && message != "";                 //Без сообщения скрывать нельзя
            if (delay == -1) return;
            Timer t = null;
            t = new Timer(delay, () =>                               //Спустя delay мс скрываем один раз
            {
                t.Stop();
                Hide();
            });
            t.Start();
        }
        public void Hide()
        {
            pic.Visible = false;
            canHide = false;
            var p = callback;
            // Cleared before the call so that a callback which calls Show again keeps its new
            // callback.
            callback = null;
            if (p != null) p();
        }
        public bool CanHide => canHide;
        public void ToFront()
        {
            pic.ToFront();
        }
    }
}
