// Замена модуля Timers из PascalABC.NET: таймер, который вызывает процедуру в потоке окна игры.
using System;
using System.Windows.Threading;

namespace Timers
{
    /// <summary>
    /// Таймер: вызывает proc каждые Interval мс, пока запущен
    /// </summary>
    public class Timer
    {
        internal DispatcherTimer timer;

        public Timer(int ms, Action proc)
        {
            timer = new DispatcherTimer(DispatcherPriority.Normal, GraphWPFBase.GraphWPFBase.app.Dispatcher);
            timer.Interval = TimeSpan.FromMilliseconds(ms);
            timer.Tick += (s, e) => proc();
        }
        public void Start() { timer.Start(); }
        public void Stop() { timer.Stop(); }
        public bool Enabled { get { return timer.IsEnabled; } }
        /// <summary>
        /// Интервал в мс, можно менять и во время работы
        /// </summary>
        public int Interval
        {
            get { return (int)timer.Interval.TotalMilliseconds; }
            set { timer.Interval = TimeSpan.FromMilliseconds(value); }
        }
    }
}
