/*
 * Turns handwriting from two side-by-side ink boxes into Word input and gives buttons for editing
 * keys. A one-second timer pastes a box's ink into the active Word document once it has gone more
 * than a second without a new stroke and the pen is not down in it; putting the pen down in one
 * box pastes the other box at once. Each key button acts on the active Word selection. Square
 * cells (checked by ValidSquareCell) get their own backspace, space and enter handling, and some
 * buttons are disabled there. A static close flag and a shared window position pass state between
 * this pad and PenPadEn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ink = Microsoft.Ink;
using Word = Microsoft.Office.Interop.Word;
using System.Threading;

namespace Pen_Pad
{
    public partial class PenPad : Form
    {
        /// <summary>
        /// Static, so every instance shares it. ENGLISH_Click sets it to true; other code reads it
        /// through GetSelectValue and writes it through setSelValue.
        /// </summary>
        private static bool IsClose;
        /// <summary>
        /// Stays true unless the English button is pressed. PenPad_FormClosed uses it to tell
        /// PenPadEn whether the close was a switch request.
        /// </summary>
        private bool IsNotChange = true;
        /// <summary>
        /// Named mutex, kept only by the instance that acquired it; otherwise null, so the
        /// designer's Dispose releases it only when this instance owns it.
        /// </summary>
        public Mutex mutex;
        System.Timers.Timer timer;
     
        public PenPad()
        {
            InitializeComponent();
            IsClose = false;
            mutex = new Mutex(false, "MYINK_PEN_PANEL_MI01");
            // A timeout of zero means the call does not wait: if another holder exists, the handle
            // is closed at once.
            if (!mutex.WaitOne(0,false))
            {
                mutex.Close();
                mutex = null;
            }
            // Opens the pad at the position PenPadEn last stored, so switching pads keeps the
            // window in place.
            PenPadEn.GetCurrentLoc(ref x, ref y);
            this.SetDesktopLocation(x, y);
        }

        private void PenPad_Load(object sender, EventArgs e)
        {
            this.FormClosed += new FormClosedEventHandler(PenPad_FormClosed);
            // when the window location changed the the event is activated
            this.LocationChanged += new EventHandler(PenPad_LocationChanged);
            
            // time will run 
            timer = new System.Timers.Timer(1000);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            // Makes Elapsed run on this form's UI thread, so the handler can touch the ink
            // controls and buttons.
            timer.SynchronizingObject = this;
            timer.Start();
            
            InkPictureLeft.InkEnabled = true;
            InkPictureLeft.DefaultDrawingAttributes.AntiAliased = true;
            InkPictureLeft.DefaultDrawingAttributes.FitToCurve = true;

            InkPictureRight.InkEnabled = true;
            InkPictureRight.DefaultDrawingAttributes.AntiAliased = true;
            InkPictureRight.DefaultDrawingAttributes.FitToCurve = true;
        }
        
        private void PenPad_LocationChanged(System.Object sender, EventArgs e)
        {
            // Keeps the shared static position current for GetCurrentLoc.
            x = this.Location.X;
            y = this.Location.Y;
        }

        public static void GetCurrentLoc(ref int left, ref int top)
        {
            left = x;
            top = y;
        }

        private void PenPad_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
            // A normal close reports false to PenPadEn. A close from the English button reports
            // true.
            if (IsNotChange)
            {
                this.Close();
                bool IsSel = false;
                PenPadEn.SetSelValue(ref IsSel);
            }
            else
            {
                bool IsSel = true;
                PenPadEn.SetSelValue(ref IsSel);
            }
        }
 
        private DateTime leftClickTime = DateTime.Now;
        private DateTime rightClickTime = DateTime.Now;

        private void timer_Elapsed(System.Object sender, EventArgs e)
        {
            // Stopped while Word is queried and ink is pasted, so a slow paste cannot overlap the
            // next tick; it is restarted at the end.
            timer.Stop();
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            Word.Selection currentSel = ActiveWord.Selection;

            DateTime  nowTime = DateTime.Now;
            TimeSpan ts = nowTime - rightClickTime;
            Comman thisContext = Comman.GetInstance();
            // Example: the last right-box stroke ended at 0 ms and this tick runs at 1200 ms.
            // Since 1200 > 1000 and the pen is not down in that box, its ink is pasted.
            if ((ts.TotalMilliseconds > 1000) && (!isEditRight))
            {
                thisContext.WordInkPaste(ref InkPictureRight, Pen_Pad.PadMode.CH_TIMER_PAD);
            }

            ts = nowTime - leftClickTime;
            if ((ts.TotalMilliseconds > 1000) && (!isEditLeft))
            {
                thisContext.WordInkPaste(ref InkPictureLeft, Pen_Pad.PadMode.CH_TIMER_PAD);
            }

            ControlBtn(ref currentSel);
            timer.Start();
        }

        private void ControlBtn(ref Word.Selection sel)
        {
            // Enables or disables the Tab, Delete, Insert and English buttons depending on whether
            // the selection is in a square cell. The timer calls it every second, so the buttons
            // follow the cursor.
            Comman docContext = Comman.GetInstance();
            if (docContext.ValidSquareCell(ref sel))
            {
                this.TAB.Enabled = false;
                this.Delete.Enabled = false;
                this.Insert.Enabled = false;
                this.ENGLISH.Enabled = false;
            }
            else
            {
                this.TAB.Enabled = true;
                this.Delete.Enabled = true;
                this.Insert.Enabled = true;
                this.ENGLISH.Enabled = true;
            }
        }
        
        public static bool GetSelectValue(ref bool IsSelectClose)
        {
            // Always returns true; the value itself comes back through the ref argument.
            IsSelectClose = IsClose;
            return true;
        }

        public static void setSelValue(ref bool IsSelectClose)
        {
            IsClose = IsSelectClose;
        }
        
        private void ENGLISH_Click(object sender, EventArgs e)
        {
            // Set before Close so that PenPad_FormClosed, which runs during Close, reports a
            // switch.
            IsNotChange = false;
            IsClose = true;
            this.Close();
            timer.Stop();
        }

        private void Insert_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            // Toggles Word between insert and overtype mode.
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
            Comman Doc = Comman.GetInstance();
            Doc.GetActiveWord(ref ActiveWord);
            Word.Selection sel = ActiveWord.Selection;
            // Inside a square cell, clearing is left to CellBackSpace and normal backspace is
            // skipped.
            if (Doc.ValidSquareCell(ref sel))
            {
                Doc.CellBackSpace(ref sel);
                return;
            }
            object unit = Word.WdUnits.wdCharacter;
            object count = 1;
            object extend = Word.WdMovementType.wdExtend;
            // Extends the selection one character to the left, then removes it.
            ActiveWord.Selection.MoveLeft(ref unit, ref count, ref extend);
            ActiveWord.Selection.TypeBackspace();
        }

        private void SPACE_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman Doc = Comman.GetInstance();
            Doc.GetActiveWord(ref ActiveWord);
            Word.Selection sel = ActiveWord.Selection;
            if (Doc.ValidSquareCell(ref sel))
            {
                // In a square cell Space moves to the next cell instead of typing.
                Doc.MoveToNextCell(ref sel);
                return;
            }
            // Types four space characters, not a single space.
            ActiveWord.Selection.TypeText("    ");
        }

        private void ENTER_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            Word.Selection sel = ActiveWord.Selection;
            if (Comman.GetInstance().ValidSquareCell(ref sel))
            {
                Comman.GetInstance().CellEnter(ref sel);
                return;
            }
            ActiveWord.Selection.TypeParagraph();
        }

        private void TAB_Click(object sender, EventArgs e)
        {
            Word.Application ActiveWord = null;
            Comman.GetInstance().GetActiveWord(ref ActiveWord);
            // Types eight spaces, not a tab character.
            ActiveWord.Selection.TypeText("        ");
        }

        private void InkPictureLeft_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
        {
            Comman.GetInstance().SmoothStroke(ref InkPictureLeft, e);
            // A finished stroke clears the editing flag and restarts this box's one-second idle
            // count.
            isEditLeft = false;
            leftClickTime = DateTime.Now;
        }

        private void InkPictureRight_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
        {
            Comman.GetInstance().SmoothStroke(ref InkPictureRight, e);
            isEditRight = false;
            rightClickTime = DateTime.Now;
        }

        private bool isEditLeft = false;
        private bool isEditRight = false;
        private static int x = 0;
        private static int y = 0;

        private void InkPictureLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Putting the pen down here pastes the right box's ink at once. The timer is paused so
            // a tick cannot paste the same ink at the same time.
            isEditLeft = true; 
            timer.Stop();
            Comman.GetInstance().WordInkPaste(ref InkPictureRight, Pen_Pad.PadMode.CH_CLICK_PAD);
            timer.Start();
        }


        private void InkPictureRight_MouseDown(object sender, MouseEventArgs e)
        {
            isEditRight = true;
            timer.Stop();
            Comman.GetInstance().WordInkPaste(ref InkPictureLeft, Pen_Pad.PadMode.CH_CLICK_PAD);
            timer.Start();
        }
    }
}
