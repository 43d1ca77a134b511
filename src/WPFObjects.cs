/*
 * Wraps WPF shapes and images in objects whose constructors and property accessors go through
 * GraphWPFBase.Invoke, which calls the handler methods that do the element work. BoundedObjectWPF
 * adds fill, stroke color and stroke width on top of ObjectWPF for elements that are Shapes.
 * RectangleWPF builds a Rectangle through it. PictureWPF builds an Image from a bitmap loaded by
 * relative path, sized by the bitmap's pixel dimensions or by explicit width and height. Every
 * constructor variant ends in one InitOb call that receives the position, size and created
 * element.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WPFObjects
{
	public class BoundedObjectWPF : ObjectWPF	// хаки - дополнительный уровень наследуемости ради удобства объявления конструкторов графических объектов
	{
		/// <summary>
		/// The fill is applied after InitOb through the Color setter, so the element exists when
		/// its Fill is set.
		/// </summary>
		internal void InitOb1(double x, double y, double w, double h, Color c, FrameworkElement o, bool SetWH = true)
			{ this.InitOb(x, y, w, h, o, SetWH, false); this.Color = c; }
		/// <summary>
		/// The as-cast returns null for an element that is not a Shape, and the color and stroke
		/// members then fail.
		/// </summary>
		internal Shape Element() { return ob as Shape; }
		internal void SetFillColor(Color value) { Element().Fill = WPFObjects.ColorBrush(value); }
		internal void SetFillColorOnUiThread(Color value) { GraphWPFBase.GraphWPFBase.Invoke(new FillColorHandler(SetFillColor), value); }
		internal Color GetFillColor()
			{ return GraphWPFBase.GraphWPFBase.Invoke<Color>(() => (Element().Fill as System.Windows.Media.SolidColorBrush).Color); }
		public override Color Color { get { return GetFillColor(); } set { SetFillColorOnUiThread(value); } }
		internal void SetStrokeColor(Color value) { Element().Stroke = WPFObjects.ColorBrush(value); }
		internal void SetStrokeColorOnUiThread(Color value) { GraphWPFBase.GraphWPFBase.Invoke(new StrokeColorHandler(SetStrokeColor), value); }
		internal Color GetStrokeColor()
			{ return GraphWPFBase.GraphWPFBase.Invoke<Color>(() => Element().Stroke is System.Windows.Media.SolidColorBrush scb ? scb.Color : Colors.Black); }
		public Color BorderColor { get { return GetStrokeColor(); } set { SetStrokeColorOnUiThread(value); } }
		internal void SetStrokeWidth(double value) {
			Element().StrokeThickness = value;
			// A thickness without a Stroke brush draws nothing, so black is assigned only when
			// Stroke is null, and an existing stroke color is kept.
			if (Element().Stroke == null)
				Element().Stroke = WPFObjects.ColorBrush(Colors.Black);
		}
		internal void SetStrokeWidthOnUiThread(double value) { GraphWPFBase.GraphWPFBase.Invoke(new StrokeWidthHandler(SetStrokeWidth), value); }
		internal double GetStrokeWidth()
			{ return GraphWPFBase.GraphWPFBase.InvokeReal(() => Element().StrokeThickness); }
		public double BorderWidth { get { return GetStrokeWidth(); } set { SetStrokeWidthOnUiThread(value); } }
		public BoundedObjectWPF SetBorder(double w, Color c)
			{ BorderColor = c; BorderWidth = w; return this; }
	}
	
	public class RectangleWPF : BoundedObjectWPF
	{
		internal void InitOb2(double x, double y, double w, double h, Color c)
			{ var o = new System.Windows.Shapes.Rectangle { }; InitOb1(x, y, w, h, c, o); }
		public RectangleWPF(double x, double y, double w, double h, Color c)
			{ GraphWPFBase.GraphWPFBase.Invoke(new RectangleInitHandler(InitOb2), x, y, w, h, c); }
		/// <summary>
		/// Redeclared with new so chained calls keep the RectangleWPF type. The attributes give w a
		/// default of 1.
		/// </summary>
		public new RectangleWPF SetBorder([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(1d)] double w, Color c) {
			base.SetBorder(w, c);
			return this;
		}
		public RectangleWPF(double x, double y, double w, double h, Color c, double borderWidth, Color borderColor)
			{ GraphWPFBase.GraphWPFBase.Invoke(new RectangleBorderInitHandler(InitOb2), x, y, w, h, c); SetBorder(borderWidth, borderColor); }
		/// <summary>
		/// The overloads that take only a border width pass Colors.Black as the border color.
		/// </summary>
		public RectangleWPF(double x, double y, double w, double h, Color c, double borderWidth)
			: this(x, y, w, h, c, borderWidth, Colors.Black) {  }
		/// <summary>
		/// The Point overloads pass p.X and p.Y as the position and otherwise match the coordinate
		/// overloads.
		/// </summary>
		public RectangleWPF(Point p, double w, double h, Color c)
			{ GraphWPFBase.GraphWPFBase.Invoke(new RectanglePointInitHandler(InitOb2), p.X, p.Y, w, h, c); }
		public RectangleWPF(Point p, double w, double h, Color c, double borderWidth, Color borderColor)
			{ GraphWPFBase.GraphWPFBase.Invoke(new RectanglePointBorderInitHandler(InitOb2), p.X, p.Y, w, h, c); SetBorder(borderWidth, borderColor); }
		public RectangleWPF(Point p, double w, double h, Color c, double borderWidth)
			: this(p, w, h, c, borderWidth, Colors.Black) {  }
		internal override System.Windows.Media.Geometry GetInternalGeometry()
			{ return Element().RenderedGeometry; }
	}
	
	public class PictureWPF : ObjectWPF
	{
		internal System.Windows.Media.Imaging.BitmapImage CreateBitmapImage(string fname)
			{ return new System.Windows.Media.Imaging.BitmapImage(new System.Uri(fname, System.UriKind.Relative)); }
		internal void InitImage(double x, double y, double w, double h, System.Windows.Media.Imaging.BitmapImage b)
			{ var i = new System.Windows.Controls.Image { Source = b, Width = w, Height = h }; InitOb(x, y, w, h, i, true, false); }
		internal void InitOb2(double x, double y, string fname)
			{ var b = CreateBitmapImage(fname); InitImage(x, y, b.PixelWidth, b.PixelHeight, b); }
		public PictureWPF(double x, double y, string fname)
			{ GraphWPFBase.GraphWPFBase.Invoke(new PictureInitHandler(InitOb2), x, y, fname); }
		internal void InitOb3(double x, double y, double w, double h, string fname)
			{ InitImage(x, y, w, h, CreateBitmapImage(fname)); }
		public PictureWPF(double x, double y, double w, double h, string fname)
			{ GraphWPFBase.GraphWPFBase.Invoke(new PictureSizedInitHandler(InitOb3), x, y, w, h, fname); }
		public PictureWPF(Point p, string fname)
			{ GraphWPFBase.GraphWPFBase.Invoke(new PicturePointInitHandler(InitOb2), p.X, p.Y, fname); }
		public PictureWPF(Point p, double w, double h, string fname)
			{ GraphWPFBase.GraphWPFBase.Invoke(new PictureSizedPointInitHandler(InitOb3), p.X, p.Y, w, h, fname); }
		internal override System.Windows.Media.Geometry GetInternalGeometry() {
			// The rectangle starts at (0, 0) with the picture's Width and Height, so it lies in
			// the picture's own coordinates, not at its position.
			var r = WPFObjects.Rect(0, 0, this.Width, this.Height);
			return new System.Windows.Media.RectangleGeometry(r);
		}
		/// <summary>
		/// Matches InitOb2 except that InitOb receives true as its last flag.
		/// </summary>
		internal void InitObHidden(double x, double y, string fname) {
			var b = CreateBitmapImage(fname);
			var i = new System.Windows.Controls.Image { Source = b, Width = b.PixelWidth, Height = b.PixelHeight };
			InitOb(x, y, b.PixelWidth, b.PixelHeight, i, true, true);
		}
		/// <summary>
		/// The Hidden value is not passed on, so true and false both take the InitObHidden path.
		/// </summary>
		internal PictureWPF(bool Hidden, double x, double y, string fname)
			{ GraphWPFBase.GraphWPFBase.Invoke(new HiddenPictureInitHandler(InitObHidden), x, y, fname); }
	}
}
