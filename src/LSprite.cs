/*
 * Animates a sprite placed on a 48-pixel grid by swapping whole pictures. LSprite keeps named
 * spriteInfo animations, and a timer advances frameNum. Each frame change destroys the current
 * PictureWPF and builds a new one from the frame's file inside WPFObjects.Redraw. PlayAnim must
 * run before frame-dependent members, because curAnim keeps its default, with null frames, until
 * then. A non-looping animation stops the timer on its last frame and calls NextAnim.
 */
using System.Collections.Generic;
using WPFObjects;
using Timers;
using System.Windows;

namespace LAEngine
{
    public struct spriteInfo
    {
        public string[] frames;
        public int speed; // мс
        public bool isLoop;
        public AnimationEndHandler NextAnim;

        public static bool operator ==(spriteInfo a, spriteInfo b)
        {
            // frames is compared by array reference. NextAnim is cast to object so delegates
            // compare by reference rather than by their invocation lists.
            return a.frames == b.frames && a.speed == b.speed && a.isLoop == b.isLoop
                && (object)a.NextAnim == (object)b.NextAnim;
        }

        public static bool operator !=(spriteInfo a, spriteInfo b)
        {
            return !(a == b);
        }
    }

    public class LSprite
    {
        internal Dictionary<string, spriteInfo> anims;
        internal spriteInfo curAnim;
        internal PictureWPF sprite;
        internal Point position;
        internal Timer updater;
        internal int frameNum;
        internal bool isVisible;
        public LSprite(int x, int y, string aname, string[] frames)
            : this(x, y, aname, frames, 160, true) { }

        public LSprite(int x, int y, string aname, string[] frames, int speed, bool looped) {
            this.Visible = true;
            // Converts grid cells to pixels: cell (3, 2) becomes (144, 96).
            this.position.X = x * 48;
            this.position.Y = y * 48;
            this.anims = new Dictionary<string, spriteInfo>();
            this.AddAnim(aname, frames, speed, looped);
            this.sprite = new PictureWPF(position, this.anims[aname].frames[0]);
            // The timer is created with interval 100. PlayAnim replaces the interval with the
            // animation's speed for multi-frame animations.
            this.updater = new Timer(100, UpdateFrame);
            this.SetPos(position);
        }

        internal void ChangeSprite()
        {
            WPFObjects.WPFObjects.Redraw(() =>
            {
                sprite.Destroy();
                // The new picture is created at (0, 0) and then moved by SetPos. Visibility is
                // applied here, so a change to Visible shows only after the next frame change.
                sprite = new PictureWPF(0, 0, curAnim.frames[frameNum]);
                SetPos(position);
                sprite.Visible = isVisible;
            });
        }

        internal void UpdateFrame()
        {
            // With three frames, frameNum goes 0, 1, 2. It then returns to 0 when looping;
            // otherwise the timer stops at 2 and NextAnim runs without a redraw.
            if (frameNum < curAnim.frames.Length - 1)
                frameNum ++;
            else if (curAnim.isLoop)
                frameNum = 0;
            else
            {
                updater.Stop();
                if (curAnim.NextAnim != null) curAnim.NextAnim.Invoke();
                return;
            }
            ChangeSprite();
        }

        public bool PtInside(double x, double y) {
            return LAEngine.PtInside(x, y, sprite);
        }

        public void AddAnim(string aname, string[] frames, 
                        int speed, bool looped, AnimationCallback nextAnim = null) {
            var anim = new spriteInfo();
            anim.frames = frames;
            anim.speed = speed;
            anim.isLoop = looped;
            // nextAnim is wrapped through its Invoke method. Dictionary.Add throws on a duplicate
            // animation name.
            anim.NextAnim = nextAnim != null ? new AnimationEndHandler(nextAnim.Invoke) : null;
            anims.Add(aname, anim);
        }

        public void PlayAnim(string aname) {
            // An unknown name throws KeyNotFoundException from the dictionary.
            curAnim = anims[aname];
            if (updater.Enabled) updater.Stop();
            frameNum = 0;
            // A single-frame animation never starts the timer, so its NextAnim is never called,
            // but its frame is still drawn below.
            if (curAnim.frames.Length > 1) {
                updater.Interval = curAnim.speed;
                updater.Start();
            }
            ChangeSprite();
        }

        internal Point GetPos() {
            // After Destroy the picture is null, so the stored position is returned instead.
            if (sprite != null) return sprite.Center;
            else return position;
        }

        internal void SetPos(Point pos) {
            position = pos;
            // Point is a struct, so the +24 shift changes only the local copy. position keeps the
            // unshifted point, and only the picture's center moves right by 24. The picture must
            // exist, so calling this after Destroy throws.
            pos.X += 24;
            sprite.Center = pos;
        }
        
        internal int GetFrameCount()
        { return this.curAnim.frames.Length; }

        public Point Pos { get { return this.GetPos(); } set { this.SetPos(value); } }
        public int CurrentFrameCount { get { return this.GetFrameCount(); } }

        public bool Visible { get { return this.isVisible; } set { this.isVisible = value; } }

        public void Destroy()
		{
			this.updater.Stop();
			this.sprite.Destroy();
			this.sprite = null;
		}
    }
}
