/*
 * Runs the English pen pad as a fixed-height window over Word. Each finished stroke restarts a
 * one-second timer, and a tick that finds more than a second since the last stroke, with no pen
 * down, hands InkPictureEn to Comman's WordInkPaste in EN_PAD mode. The buttons act directly on
 * the active Word selection. Static fields outlive each instance: x and y hold the window
 * position, and IsClose is the switch flag that CHINESE_Click sets and that Program's loop reads
 * and resets through GetSelectValue and SetSelValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Ink = Microsoft.Ink;
using System.Threading;

namespace Pen_Pad
{
    public partial class PenPadEn : Form
    {
        private static bool IsClose;
        private bool IsNotChange;
        private Mutex mutex;

        public PenPadEn()
        {
            InitializeComponent();
            // WaitOne with a zero timeout doesn't block: if the named mutex is already owned, it
            // returns false and the form drops its handle, leaving mutex null.
            mutex = new Mutex(false, "MYINK_PEN_PANEL_MI01");
            if (!mutex.WaitOne(0,false))
            {
                mutex.Close();
                mutex = null;
            }
            IsClose = false;
            IsNotChange = true;
            // Writes PenPad's reported position into this class's static x and y, so the pad opens
            // where the other pad last stood.
            PenPad.GetCurrentLoc(ref x, ref y);
            this.SetDesktopLocation(x, y);
        }

        private void PenPadEn_Load(object sender, EventArgs e)
        {
            this.FormClosed += new FormClosedEventHandler(PenPadEn_FormClosed);
            this.LocationChanged += new EventHandler(PenPadEn_LocationChanged);

            this.SizeChanged += new EventHandler(PenPadEn_SizeChanged);
			//
			// choose InkPicture as input
			//
			InkPictureEn.InkEnabled = true;
            InkPictureEn.DefaultDrawingAttributes.AntiAliased = true;
            InkPictureEn.DefaultDrawingAttributes.FitToCurve = true;
            timer = new System.Timers.Timer(1000);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            // Marshals Elapsed onto the form's thread, so timer_Elapsed touches InkPictureEn and
            // Word on the same thread as the pen and button handlers.
            timer.SynchronizingObject = this;
            timer.Start();
        }

        private void PenPadEn_SizeChanged(System.Object sender, EventArgs e)
        {
            // Width is at least 561 and height is fixed at 157; the ink area and three button
            // columns follow the right edge, e.g. at width 561 the ink is 319 wide and the columns
            // sit at 343, 422 and 501.
            if (this.Width <= 561) 
            {
                this.Width = 561;
            }

            if (this.Height != 157)
            {
                this.Height = 157;
            }

            InkPictureEn.Size = new Size(this.Width - 242, InkPictureEn.Height);
            this.CHINESE.Location = new Point(this.Width - 60, this.CHINESE.Location.Y);
            this.ENGLISH.Location = new Point(this.Width - 60, this.ENGLISH.Location.Y);
            this.Delete.Location = new Point(this.Width - 139, this.Delete.Location.Y);
            this.SPACE.Location = new Point(this.Width - 139, this.SPACE.Location.Y);
            this.TAB.Location = new Point(this.Width - 139, this.TAB.Location.Y);
            this.Insert.Location = new Point(this.Width - 218, this.Insert.Location.Y);
            this.BACKSPACE.Location = new Point(this.Width - 218, this.BACKSPACE.Location.Y);
            this.ENTER.Location = new Point(this.Width - 218, this.ENTER.Location.Y);
        }
        private void PenPadEn_LocationChanged(System.Object sender, EventArgs e)
        {
            // Stored in the statics so GetCurrentLoc reports the latest position even after this
            // instance is gone.
            x = this.Location.X;
            y = this.Location.Y;
        }

        public static void GetCurrentLoc(ref int left, ref int top)
        {
            left = x;
            top = y;
        }
        private void PenPadEn_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
            // IsNotChange becomes false only in CHINESE_Click, so PenPad's flag is set true just
            // when the Chinese pad was asked for, and false on any other close.
            if (IsNotChange)
            {
                this.Close();
                bool IsSel = false;
                PenPad.setSelValue(ref IsSel);
            }
            else
            {
                bool IsSel = true;
                PenPad.setSelValue(ref IsSel);
            }
        }

        private System.Timers.Timer timer;
        private DateTime clickTime = DateTime.Now;

        private void timer_Elapsed(System.Object sender, EventArgs e)
        {
            // Stopped for the tick's duration so a slow Word call can't let Elapsed events queue
            // up; restarted at the end.
            timer.Stop();
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            DateTime nowTime = DateTime.Now;
            TimeSpan ts = nowTime - clickTime;
            // A stroke ending at t restarts the timer, so the tick at t+1s sees about 1000 ms and
            // may not pass; the paste then comes at the latest on the tick near t+2s.
            if (ts.TotalMilliseconds > 1000 && !isEditInk)
            {
                Comman.GetInstance().WordInkPaste(ref InkPictureEn, Pen_Pad.PadMode.EN_PAD);
            }
            timer.Start();
        }
        
        private void Insert_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            ActiveWord.Options.Overtype = !ActiveWord.Options.Overtype;
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            object unit = Word.WdUnits.wdCharacter;
            object count = 1;
            ActiveWord.Selection.Delete(ref unit, ref count);
        }

        private void BACKSPACE_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            object unit = Word.WdUnits.wdCharacter;
            object count = 1;
            object extend = Word.WdMovementType.wdExtend;
            // Extends the selection one character left, so TypeBackspace removes that character.
            ActiveWord.Selection.MoveLeft(ref unit, ref count, ref extend);
            ActiveWord.Selection.TypeBackspace();
        }

        private void SPACE_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            ActiveWord.Selection.TypeText(" ");
        }

        private void ENTER_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            ActiveWord.Selection.TypeParagraph();
        }

        private void TAB_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            // Inserts eight spaces, not a tab character.
            ActiveWord.Selection.TypeText("        ");
        }

        private void CHINESE_Click(object sender, EventArgs e)
        {
            // Set before Close so that FormClosed and, once ShowDialog returns, Program's switch
            // loop see them; Close on a modal form also leaves DialogResult as Cancel, which that
            // loop requires.
            IsClose = true;
            IsNotChange = false;
            this.Close();
            timer.Stop();
        }

        /// <summary>
        /// Always returns true; the flag comes back through the ref argument.
        /// </summary>
        public static bool GetSelectValue(ref bool IsSelectClose)
        {
            IsSelectClose = IsClose;
            return true;
        }
   
        public static void SetSelValue(ref bool IsSelectClose)
        {
            IsClose = IsSelectClose;
        }

        /// <summary>
        /// True from pen down until the stroke ends, which keeps a tick that is already queued from
        /// pasting half-drawn ink.
        /// </summary>
        private bool isEditInk = false;
        /// <summary>
        /// Every instance shares these; 465 and 514 hold only until the constructor or
        /// LocationChanged overwrites them.
        /// </summary>
        private static int x = 465;
        private static int y = 514;

        private void InkPictureEn_MouseDown(object sender, MouseEventArgs e)
        {
            isEditInk = true;
            timer.Stop();
            Clipboard.Clear();
        }

        private void InkPictureEn_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
        {
            Comman.GetInstance().SmoothStroke(ref InkPictureEn, e);
            isEditInk = false;
            // Starts the one-second quiet period that timer_Elapsed measures against.
            clickTime = DateTime.Now;
            timer.Start();
        }
   }
}
