// Замена модуля WPFObjects из PascalABC.NET: базовый графический объект ObjectWPF, события мыши
// и общие функции. Наследники (BoundedObjectWPF, RectangleWPF, PictureWPF) лежат в src/WPFObjects.cs.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using GraphWPF;

namespace WPFObjects
{
    public delegate void FillColorHandler(Color c);
    public delegate void StrokeColorHandler(Color c);
    public delegate void StrokeWidthHandler(double w);
    public delegate void RectangleInitHandler(double x, double y, double w, double h, Color c);
    public delegate void RectangleBorderInitHandler(double x, double y, double w, double h, Color c);
    public delegate void RectanglePointInitHandler(double x, double y, double w, double h, Color c);
    public delegate void RectanglePointBorderInitHandler(double x, double y, double w, double h, Color c);
    public delegate void PictureInitHandler(double x, double y, string fname);
    public delegate void PictureSizedInitHandler(double x, double y, double w, double h, string fname);
    public delegate void PicturePointInitHandler(double x, double y, string fname);
    public delegate void PictureSizedPointInitHandler(double x, double y, double w, double h, string fname);
    public delegate void HiddenPictureInitHandler(double x, double y, string fname);

    /// <summary>
    /// Общие функции и события мыши окна
    /// </summary>
    public static class WPFObjects
    {
        /// <summary>
        /// Нажатие кнопки мыши (x, y, кнопка: 1 - левая, 2 - правая)
        /// </summary>
        public static event Action<double, double, int> OnMouseDown;
        /// <summary>
        /// Отпускание кнопки мыши (x, y, кнопка, которая ещё нажата, 0 если никакая)
        /// </summary>
        public static event Action<double, double, int> OnMouseUp;
        internal static void MouseDown(double x, double y, int mousebutton) { OnMouseDown?.Invoke(x, y, mousebutton); }
        internal static void MouseUp(double x, double y, int mousebutton) { OnMouseUp?.Invoke(x, y, mousebutton); }
        public static void Redraw(Action a) { GraphWPFBase.GraphWPFBase.Invoke(a); }
        public static SolidColorBrush ColorBrush(Color c) { return new SolidColorBrush(c); }
        public static Rect Rect(double x, double y, double w, double h) { return new Rect(x, y, w, h); }
    }

    /// <summary>
    /// Графический объект на холсте окна: элемент ob, текст над ним и дочерние объекты в одном контейнере
    /// </summary>
    public class ObjectWPF
    {
        internal FrameworkElement ob;
        internal Grid gr;                       //Контейнер на холсте
        internal TextBlock tb;                  //Текст поверх объекта
        internal Alignment textAlignment;

        internal static void Align(FrameworkElement e, Alignment a)
        {
            e.HorizontalAlignment = a == Alignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            e.VerticalAlignment = a == Alignment.Center ? VerticalAlignment.Center : VerticalAlignment.Top;
        }

        internal void InitOb(double x, double y, double w, double h, FrameworkElement o, bool SetWH, bool hidden)
        {
            ob = o;
            gr = new Grid();
            if (SetWH) { o.Width = gr.Width = w; o.Height = gr.Height = h; }
            tb = new TextBlock { Text = "", TextWrapping = TextWrapping.Wrap };
            Align(tb, Alignment.LeftTop);
            gr.Children.Add(o);
            gr.Children.Add(tb);
            Canvas.SetLeft(gr, x);
            Canvas.SetTop(gr, y);
            if (!hidden) GraphWPFBase.GraphWPFBase.Host.Children.Add(gr);
        }
        public virtual Color Color { get; set; }
        internal virtual Geometry GetInternalGeometry() { return new RectangleGeometry(WPFObjects.Rect(0, 0, Width, Height)); }

        public string Text { get { return GraphWPFBase.GraphWPFBase.Invoke(() => tb.Text); } set { WPFObjects.Redraw(() => tb.Text = value); } }
        public double FontSize { get { return GraphWPFBase.GraphWPFBase.Invoke(() => tb.FontSize); } set { WPFObjects.Redraw(() => tb.FontSize = value); } }
        public Color FontColor
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => (tb.Foreground as SolidColorBrush).Color); }
            set { WPFObjects.Redraw(() => tb.Foreground = WPFObjects.ColorBrush(value)); }
        }
        public string FontName { get { return GraphWPFBase.GraphWPFBase.Invoke(() => tb.FontFamily.Source); } set { WPFObjects.Redraw(() => tb.FontFamily = new FontFamily(value)); } }
        /// <summary>
        /// Текст в левом верхнем углу объекта или по центру
        /// </summary>
        public Alignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; WPFObjects.Redraw(() => Align(tb, value)); }
        }
        public bool Visible
        {
            get { return GraphWPFBase.GraphWPFBase.Invoke(() => gr.Visibility == Visibility.Visible); }
            set { WPFObjects.Redraw(() => gr.Visibility = value ? Visibility.Visible : Visibility.Hidden); }
        }
        /// <summary>
        /// Убирает объект с холста (повторный вызов ничего не делает)
        /// </summary>
        public void Destroy() { WPFObjects.Redraw(() => (gr.Parent as Panel)?.Children.Remove(gr)); }
        /// <summary>
        /// Кладёт другой объект внутрь этого с выравниванием a
        /// </summary>
        public void AddChild(ObjectWPF c, Alignment a)
        {
            WPFObjects.Redraw(() =>
            {
                (c.gr.Parent as Panel)?.Children.Remove(c.gr);
                Align(c.gr, a);
                gr.Children.Add(c.gr);
            });
        }
        public double Width { get { return GraphWPFBase.GraphWPFBase.Invoke(() => ob.Width); } }
        public double Height { get { return GraphWPFBase.GraphWPFBase.Invoke(() => ob.Height); } }
        /// <summary>
        /// Левый верхний угол, во время анимации - текущее положение
        /// </summary>
        public Point LeftTop { get { return GraphWPFBase.GraphWPFBase.Invoke(() => new Point(Canvas.GetLeft(gr), Canvas.GetTop(gr))); } }
        public Point Center
        {
            get { var p = LeftTop; return new Point(p.X + Width / 2, p.Y + Height / 2); }
            set { MoveTo(value.X - Width / 2, value.Y - Height / 2); }
        }
        public void MoveTo(double x, double y)
        {
            WPFObjects.Redraw(() =>
            {
                gr.BeginAnimation(Canvas.LeftProperty, null);
                gr.BeginAnimation(Canvas.TopProperty, null);
                Canvas.SetLeft(gr, x);
                Canvas.SetTop(gr, y);
            });
        }
        /// <summary>
        /// Плавно передвигает объект в (x, y) за seconds секунд, при 0 - сразу
        /// </summary>
        public void AnimMoveTo(double x, double y, double seconds)
        {
            if (seconds <= 0) { MoveTo(x, y); return; }
            WPFObjects.Redraw(() =>
            {
                var d = new Duration(TimeSpan.FromSeconds(seconds));
                gr.BeginAnimation(Canvas.LeftProperty, new DoubleAnimation(x, d));
                gr.BeginAnimation(Canvas.TopProperty, new DoubleAnimation(y, d));
            });
        }
        public void ToFront() { WPFObjects.Redraw(() => Panel.SetZIndex(gr, int.MaxValue)); }
        public void ToBack() { WPFObjects.Redraw(() => Panel.SetZIndex(gr, int.MinValue)); }
    }
}
