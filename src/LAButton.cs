/*
 * Turns a picture into a push button. A mouse-down inside the picture switches it to the pressed
 * image, and any mouse-up brings back the idle image. OnClick fires only when a press that began
 * on the button is released over it with button code 0. Both handlers are attached to the static
 * WPFObjects mouse events, so Destroy is needed to detach them.
 */
using WPFObjects;

namespace LAEngine
{
	public class LAButton
	{
		internal PictureWPF Picture;
		internal bool isClicked;
		internal string idlePic;
		internal string clickPic;
		public event ClickCallback OnClick;
		internal string buttonText = "";
		public LAButton(int x, int y, string idlePic, string clickPic) {
			this.idlePic = "img\\ui\\" + idlePic;
			this.clickPic = "img\\ui\\" + clickPic;
			Picture = new PictureWPF(x, y, this.idlePic);
			WPFObjects.WPFObjects.OnMouseDown += Clicked;
			WPFObjects.WPFObjects.OnMouseUp += Process;
		}
		internal void Clicked(double x, double y, int mousebutton) {
            if (Picture == null) return;
			if (mousebutton != 1 && isClicked) return;
			if (LAEngine.PtInside(x, y, Picture)) {
				this.isClicked = true;
				// ChangePicture takes the field by ref and may replace the object, so the caption
				// is reapplied afterwards.
				LAEngine.ChangePicture(ref Picture, clickPic);
				
				this.ApplyText();
			}  
        }
        internal void Process(double x, double y, int mousebutton) {
        	if (Picture == null) return;
			LAEngine.ChangePicture(ref Picture, idlePic);
			this.ApplyText();
			// The idle image returns for every button code, but only code 0 can raise OnClick and
			// clear isClicked.
			if (mousebutton != 0) return;
			if (OnClick != null && 
					LAEngine.PtInside(x, y, Picture) && isClicked)
				OnClick();
			this.isClicked = false;
		}
		internal void ApplyText(){
			if (buttonText == "" || Picture == null) return;
			Picture.Text = buttonText;
			// If ApplyFontSettings returns something other than a PictureWPF, the as-cast leaves
			// Picture null, and later handlers then return early.
			Picture = LAEngine.ApplyFontSettings(Picture) as PictureWPF;
		}
		internal void SetText(string t) {
			this.buttonText = t;
			this.ApplyText();
		}
		public string Text { get { return buttonText; } set { this.SetText(value); } }
		public void Destroy() {
			// Handlers are detached before the null check, so a second Destroy only unsubscribes
			// and returns.
			WPFObjects.WPFObjects.OnMouseDown -= Clicked;
			WPFObjects.WPFObjects.OnMouseUp -= Process;
			if (Picture == null) return;
			Picture.Destroy();
			Picture = null;
		}
	}
}
