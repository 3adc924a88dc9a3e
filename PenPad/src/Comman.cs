/*
 * Moves handwritten ink from the pad into the running Word instance and keeps the cursor stepping
 * through grid-paper tables. WordInkPaste scales the collected strokes, puts them on the
 * clipboard, resizes them through an ink edit control to the font size at the Word cursor, pastes
 * them at the selection, then clears the pad and moves on. The cell navigation methods depend on
 * ValidSquareCell to tell writing squares from other cells. They also assume a table whose row 1
 * is a header and whose last row holds the page number, so writing rows run from 2 to Rows.Count -
 * 1. Horizontal tables advance left to right, row by row; vertical Far East tables advance top to
 * bottom, from the right column to the left. Passing the last writing square makes AddTable append
 * a copy of the table as a new page.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Ink;
using Word = Microsoft.Office.Interop.Word;

namespace Pen_Pad
{
	/// <summary>
	/// Shared helper reached only through GetInstance; apart from the static instance it holds no
	/// state, so every call works on the live Word selection passed in.
	/// </summary>
	internal class Comman
	{
        // 懒汉式实现单例对象
        private static Comman comman;
		/// <summary>
		/// Creates the instance on first call, with no locking around the null check.
		/// </summary>
		public static Comman GetInstance()
        {
            if (comman == null)
            {
                comman = new Comman();
            }
            return comman;
		}

        /// <summary>
        /// Attaches to an already running Word through the COM running object table and returns it
        /// in app. Reading ActiveDocument makes the call throw when Word has no open document, so
        /// both no Word and no document end in the catch. There the whole application is asked to
        /// exit and false is returned; in the no-document case app has already been assigned.
        /// </summary>
        public bool GetActiveWord(ref Word.Application app)
		{
			const string objName = "Word.Application";
			try
			{
				app = (Word.Application) Marshal.GetActiveObject( objName );
				Word._Document doc = app.ActiveDocument;
			}
			catch 
			{            
				// 不要关闭Word进程
				System.Windows.Forms.Application.Exit();
				return  false;
			}
			return true;
		}

        public void SmoothStroke( ref InkPicture inkPic, InkCollectorStrokeEventArgs e )
		{
			// Repaints only the area the new stroke covers. The bounding box is in ink space, so
			// both corners are converted to pixels before building the rectangle, and Update
			// paints at once instead of waiting for the next paint message.
			Rectangle rect = e.Stroke.GetBoundingBox( BoundingBoxMode.PointsOnly );
			Point startpoint = new Point( rect.Left, rect.Top );
			Point endpoint = new Point( rect.Left, rect.Top );
			endpoint.Offset( rect.Width, rect.Height );
			Graphics gra = inkPic.CreateGraphics();
			inkPic.Renderer.InkSpaceToPixel( gra, ref startpoint );
			inkPic.Renderer.InkSpaceToPixel( gra, ref endpoint );
			gra.Dispose();
			Rectangle scaleRect = new Rectangle( startpoint.X, startpoint.Y, endpoint.X - startpoint.X, endpoint.Y - startpoint.Y );
			inkPic.Invalidate( scaleRect );
			inkPic.Update();
		}

        [MethodImpl( MethodImplOptions.Synchronized )]
        public bool WordInkPaste( ref InkPicture inkPic, PadMode mode )
		{
			// Marked Synchronized, so two calls on the same instance never overlap. Returns false
			// when there are no strokes, and also on any exception, after showing its message;
			// otherwise returns true once the ink is pasted and the cursor has moved.
			try
			{
				if( inkPic.Ink.Strokes.Count < 1 )
				{
					return false;
				}

				// 进行笔记的缩放和平移操作

				Rectangle bounding = inkPic.Ink.Strokes.GetBoundingBox();
				Rectangle rect = new Rectangle( );
				// Aspect ratio of the ink. A zero-height box with some width gives positive
				// infinity, which takes the first branch outside English mode.
				float rate = (float)(bounding.Width)/bounding.Height;
				// Only one scaling is chosen. Ink wider than 3.5 times its height (not English
				// mode) is fitted to 80 ink units wide at the origin, e.g. 7000×1000 gives rate 7
				// and 80×11. Ink under 1000 on both sides shrinks to a fifth in place, e.g.
				// 800×600 becomes 160×120. Wider-than-tall ink is fitted to 180 wide and at least
				// 130 high, e.g. 1800×1200 gives 180×120, raised to 180×130. English mode
				// otherwise scales by a tenth.
				if( rate > 3.5F && mode != PadMode.EN_PAD )
				{
					int width = 80;
					int height = (int) (width / rate);
					rect = new Rectangle( 0, 0, width, height );
					inkPic.Ink.Strokes.ScaleToRectangle( rect );
				}
				else if( bounding.Width < 1000 && bounding.Height < 1000 )
				{
					int scale = 5;
					rect = new Rectangle( bounding.Left/scale, bounding.Top/scale, bounding.Width/scale, bounding.Height/scale );
					inkPic.Ink.Strokes.ScaleToRectangle( rect );
				}
				else if( rate > 1.1 && mode != PadMode.EN_PAD )
				{
					int width = 180;
					int height = (int) (width / rate);
					if( height < 130 )
					{
						height = 130;
					}
					rect = new Rectangle( 0, 0, width, height );
					inkPic.Ink.Strokes.ScaleToRectangle( rect );
				}
				else if( mode == PadMode.EN_PAD )
				{
					inkPic.Ink.Strokes.Scale( 0.1F, 0.1F );
				}
				// Outside English mode the ink is scaled down again if either side exceeds 145.
				// The divisor is the larger of the two overflow ratios, capped by width/120 but never
				// under 1, so ink already narrower than 120 isn't enlarged.
				// Example: 290×100 gives max(2, 0.69) = 2 and min(2, 2.42) = 2, so the strokes
				// become 145×50 at half their position.
				if( mode != PadMode.EN_PAD )
				{
					bounding = inkPic.Ink.Strokes.GetBoundingBox();
					if( bounding.Width > 145 || bounding.Height > 145 )
					{
						float scale = Math.Min(	Math.Max( (float) bounding.Width / 145, (float) bounding.Height / 145 ),
							Math.Max( (float) bounding.Width / 120, 1 ) ); // 确保被缩短的一侧不超过120像素
						rect.X = (int) ( bounding.Left / scale );
						rect.Y = (int) ( bounding.Top / scale );
						rect.Width = (int) ( bounding.Width / scale );
						rect.Height = (int) ( bounding.Height / scale );
						inkPic.Ink.Strokes.ScaleToRectangle( rect ); 
					}
				}

                // 设置剪贴版内容为一个笔迹的信息

				System.Windows.Forms.Clipboard.Clear();
				// The clipboard is emptied first so it holds only this ink, copied in the TextInk
				// format that inkEdit1 pastes below.
				inkPic.Ink.ClipboardCopy( inkPic.Ink.Strokes, InkClipboardFormats.TextInk , InkClipboardModes.Copy );
				inkPic.Ink.CanPaste();

				// 获取活动的word对象
				object unit   = Word.WdUnits.wdCharacter;
				object count  = 1;
				object extend = Word.WdMovementType.wdExtend;
				object move   = Word.WdMovementType.wdMove;
				Word.Application word = null;
				// word is used on the next line as soon as this returns; if Word cannot be reached
				// it stays null, and the resulting exception lands in the catch below.
				GetInstance().GetActiveWord( ref word );

				Word.Selection sel = word.Selection;
				Word.Font font = sel.Font;
                // The font size at the cursor is captured before pasting so the ink can be given
                // the same size afterwards.
                float fontsize = font.Size;
				// In overtype mode one character after the cursor is deleted first, so the ink
				// takes its place instead of being inserted beside it.
				if( word.Options.Overtype )
				{
					sel.Delete( ref unit, ref count );
				}

				ValidSquareCell( ref sel );

                // Round trip through f3.inkEdit1: the clipboard ink is pasted into it, all of its
                // content is set to the captured font size, and the result is copied back to the
                // clipboard for sel.Paste to insert into Word.
                Form3 f3 = new Form3();
				f3.inkEdit1.Text = "";           
				f3.inkEdit1.Paste();

				Font f = new Font( f3.inkEdit1.Font.FontFamily, fontsize );
				f3.inkEdit1.SelectAll();
				f3.inkEdit1.Font = f;
				f3.inkEdit1.Copy();
				sel.Paste();
				f3.Dispose();
				f.Dispose();

                // 修正插入公式的位置和大小，并取消复制矩形的反转高亮

				sel.MoveLeft( ref unit, ref count, ref extend );
				sel.Font.Size = fontsize;
				sel.MoveRight( ref unit, ref count, ref move );

				// 笔迹清除并刷新

				inkPic.Ink.DeleteStrokes();
				inkPic.Invalidate();
				inkPic.Update();
                // In the Chinese modes, a cursor in a writing square moves on to the next one.
                // Otherwise ValidPageNoCellAndMove moves it from the table's header cell into the
                // first writing square.
                if( mode != PadMode.EN_PAD )
                {
                    if( ValidSquareCell( ref sel ) )
                    {
                        MoveToNextCell( ref sel ); 
                    }
                    else
                    {
                        ValidPageNoCellAndMove( ref sel );
                    }
                }
			}
			catch( Exception e )
			{
                MessageBox.Show( e.Message );
				return false;
			}
			return true;
        }

        /// <summary>
        /// Acts only when the cursor is in the table's top-left header cell (row 1, column 1) and
        /// row 2, column 1 is a square. It then selects the first writing square for the table's
        /// direction and leaves a cursor there. In every other case it returns false; if row 2,
        /// column 1 fails the square test, that cell is left selected.
        /// </summary>
        private bool ValidPageNoCellAndMove( ref Word.Selection sel )
        {
            try
            {
                if( sel.Cells.Count != 1 )
                {
                    return false;
                }
                IEnumerator cellsEnum = sel.Cells.GetEnumerator();
                cellsEnum.MoveNext();
                Word.Cell curCell = (Word.Cell) cellsEnum.Current;
                IEnumerator tablesEnum = sel.Tables.GetEnumerator();
                tablesEnum.MoveNext();
                Word.Table curTable = (Word.Table) tablesEnum.Current;
                if( curCell.RowIndex != 1 || curCell.ColumnIndex != 1 )
                {
                    return false;
                }
                Word.Cell cell = curTable.Cell( 2, 1 );
                cell.Select();
                if( !ValidSquareCell( ref sel ) )
                {
                    return false;
                }
                // Orientation is read while row 2, column 1 is selected, so that cell's text
                // direction decides the start cell: column 1 when horizontal, the last column when
                // vertical.
                Word.WdTextOrientation orientation = sel.Orientation;
                if( orientation == Word.WdTextOrientation.wdTextOrientationHorizontal )
                {
                    curTable.Cell( 2, 1 ).Select();
                }
                else if( orientation == Word.WdTextOrientation.wdTextOrientationVerticalFarEast )
                {
                    curTable.Cell( 2, curTable.Columns.Count ).Select();
                }
                object unit = Word.WdUnits.wdCharacter;
                object count = 1;
                object obj = Word.WdMovementType.wdMove;
                // Moving right and then left by one character turns the whole-cell selection into
                // an insertion point in the chosen cell.
                sel.MoveRight( ref unit, ref count, ref obj ); 
                sel.MoveLeft( ref unit, ref count, ref obj ); 
                return true;
            }
            catch
            {
                return false;
            }        
        }

        /// <summary>
        /// Tests whether the single selected cell is a writing square, working in Word's point
        /// units. A height of 999999 or more counts as square when the preferred width is within
        /// 10% of 40, 45 or 50. Otherwise a cell measuring 52 or more on either side is rejected,
        /// and a smaller cell is square when its height and width are within 10% of each other,
        /// e.g. 30 and 28 give 1.07 and pass. A multi-cell selection or any COM error returns
        /// false.
        /// </summary>
        public bool ValidSquareCell( ref Word.Selection sel )
        {
            try
            {
                if( sel.Cells.Count != 1 )
                {
                    return false;
                }
                float const_max = 999999;
                float const_ignoreSpace = 52;
                float width = sel.Cells.PreferredWidth;
                float height = sel.Cells.Height;
                if( height >= const_max )
                {
                    return NearValue( width, 40 ) ||
                        NearValue( width, 45 ) ||
                        NearValue( width, 50 );
                }
                else if( height >= const_ignoreSpace || width >= const_ignoreSpace )
                {
                    return false;
                }
                else
                {
                    return NearValue( height, width );
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when f1/f2 lies within 0.1 of 1, so the tolerance is relative to f2: 42 against 40
        /// gives 1.05 and passes, while 46 against 40 gives 1.15 and fails. If either value is zero
        /// the result is false, which also keeps the division from running on a zero.
        /// </summary>
        private bool NearValue( float f1, float f2 )
        {
            if( f1 == 0 || f2 == 0 )
            {
                return false;
            }
            const float constNear = 0.1F;
            float val = f1/f2;
            if( Math.Abs( val - 1 ) > constNear )
            {
                return false;
            }
            return true;
        }

        // 在表格中排版
        public bool MoveToNextCell( ref Word.Selection sel )
        {
            // Expects the cursor inside a table; the selection's first cell and first table are
            // treated as the current ones. The last writing square is in the row above the
            // page-number row: the last column when horizontal, column 1 when vertical. Reaching
            // it appends a new page through AddTable.Add and returns that result.
            IEnumerator cellsEnum = sel.Cells.GetEnumerator();
            cellsEnum.MoveNext();
            Word.Cell curCell = (Word.Cell) cellsEnum.Current;
            IEnumerator tablesEnum = sel.Tables.GetEnumerator();
            tablesEnum.MoveNext();
            Word.Table curTable = (Word.Table) tablesEnum.Current;
            if( sel.Orientation == Word.WdTextOrientation.wdTextOrientationHorizontal )
            {
                if( curCell.RowIndex == curTable.Rows.Count - 1 && curCell.ColumnIndex == curTable.Columns.Count )
                {
                    return AddTable.GetInstance().Add();
                }
                // Horizontally, moving by one Word cell steps right and wraps to the next row. If
                // that cell is not a square, one more step is taken, so only one non-square cell
                // in a row can be skipped.
                object unit = Word.WdUnits.wdCell;
                object count = 1;
                sel.Move( ref unit, ref count ); 
                if( !ValidSquareCell( ref sel ) )
                {
                    sel.Move( ref unit, ref count ); 
                }
            }
            else if( sel.Orientation == Word.WdTextOrientation.wdTextOrientationVerticalFarEast )
            {
                // Vertically, the next square is the cell below; from the bottom writing row it is
                // row 2 of the column to the left. E.g. in a 12-row table, (11, 5) goes to (2, 4).
                int row = 0;
                int col = 0;
                if( curCell.RowIndex == curTable.Rows.Count - 1 && curCell.ColumnIndex == 1 )
                {
                    return AddTable.GetInstance().Add();
                }
                else if( curCell.RowIndex == curTable.Rows.Count - 1 )
                {
                    row = 2;
                    col = curCell.ColumnIndex - 1;
                }
                else
                {
                    row = curCell.RowIndex + 1;
                    col = curCell.ColumnIndex;
                }
                Word.Cell cell = curTable.Cell( row, col );
                cell.Select();
                object unit = Word.WdUnits.wdCharacter;
                object count = 1;
                object obj = Word.WdMovementType.wdMove;
                sel.MoveRight( ref unit, ref count, ref obj );  // 自动纠正位置为表格列中的最后一个有效单元格
                sel.MoveLeft( ref unit, ref count, ref obj );
                // If the landing cell is not a square, the cursor moves one further character
                // left.
                if( !ValidSquareCell( ref sel ) )
                {
                    sel.MoveLeft( ref unit, ref count, ref obj );
                }
            }
            return true;
        }

        public bool CellBackSpace( ref Word.Selection sel )
        {
            // Steps back to the previous writing square and empties it. At the first square (row
            // 2, column 1 horizontally; row 2, last column vertically) it returns false and
            // changes nothing. It expects the cursor to be inside a table cell.
            IEnumerator cellsEnum = sel.Cells.GetEnumerator();
            cellsEnum.MoveNext();
            Word.Cell curCell = (Word.Cell) cellsEnum.Current;
            IEnumerator tablesEnum = sel.Tables.GetEnumerator();
            tablesEnum.MoveNext();
            Word.Table curTable = (Word.Table) tablesEnum.Current;

            // 退格到上一个格子:

            int row = 0;
            int col = 0;
            if( sel.Orientation == Word.WdTextOrientation.wdTextOrientationHorizontal )
            {
                if( curCell.RowIndex == 2 && curCell.ColumnIndex == 1 )
                {
                    return false;
                }
                object unit = Word.WdUnits.wdCell;
                object count = -1;
                // Horizontally it moves back one Word cell, and one more if that cell is not a
                // square, then ClearCell deletes whatever that cell holds.
                sel.Move( ref unit, ref count ); 
                if( !ValidSquareCell( ref sel ) )
                {
                    sel.Move( ref unit, ref count ); 
                }
                return ClearCell( ref sel );
            }
            else if( sel.Orientation == Word.WdTextOrientation.wdTextOrientationVerticalFarEast )
            {
                if( curCell.RowIndex == 2 && curCell.ColumnIndex == curTable.Columns.Count )
                {
                    return false;
                }
                else if( curCell.RowIndex == 2 )
                {
                    // From the top writing row it wraps to the bottom writing row of the column to
                    // the right. E.g. with 12 rows, (2, 3) goes to (11, 4).
                    row = curTable.Rows.Count - 1;
                    col = curCell.ColumnIndex + 1;
                }
                else
                {
                    row = curCell.RowIndex - 1;
                    col = curCell.ColumnIndex;
                }
                Word.Cell cell = null;
                // If Word throws for that cell address, the next column to the right is tried; a
                // second failure is not caught here.
                try
                {
                    cell = curTable.Cell( row, col );
                }
                catch
                {
                    cell = curTable.Cell( row, col + 1 );
                }
                cell.Select();
                object unit = Word.WdUnits.wdCharacter;
                object count = 1;
                object obj = Word.WdMovementType.wdMove;
                // With the whole cell selected, Delete removes its contents; the right-then-left
                // move then leaves a cursor in the emptied cell.
                sel.Delete( ref unit, ref count );  // 自动纠正位置为表格列中的最后一个有效单元格
                sel.MoveRight( ref unit, ref count, ref obj );
                sel.MoveLeft( ref unit, ref count, ref obj );
            }
            return true;
        }

        // 进行回车换行操作。
        public bool CellEnter( ref Word.Selection sel )
        {
            // Starts a new line: the first cell of the next row when horizontal, or row 2 of the
            // column to the left when vertical. From the last writing row (horizontal) or the
            // leftmost column (vertical), a new page is added instead.
            IEnumerator cellsEnum = sel.Cells.GetEnumerator();
            cellsEnum.MoveNext();
            Word.Cell curCell = (Word.Cell) cellsEnum.Current;
            IEnumerator tablesEnum = sel.Tables.GetEnumerator();
            tablesEnum.MoveNext();
            Word.Table curTable = (Word.Table) tablesEnum.Current;

            // 回车换行操作:

            int row = 0;
            int col = 0;
            if( sel.Orientation == Word.WdTextOrientation.wdTextOrientationHorizontal )
            {
                if( curCell.RowIndex == curTable.Rows.Count - 1 )
                {
                    return AddTable.GetInstance().Add();
                }
                row = curCell.RowIndex + 1;
                col = 1;
            }
            else if( sel.Orientation == Word.WdTextOrientation.wdTextOrientationVerticalFarEast )
            {
                if( curCell.ColumnIndex == 1 )
                {
                    return AddTable.GetInstance().Add();
                }
                row = 2;
                col = curCell.ColumnIndex - 1;

            }

            // 换行的共同操作:

            Word.Cell cell = curTable.Cell( row, col );
            cell.Select();
            object unit = Word.WdUnits.wdCharacter;
            object count = 1;
            object obj = Word.WdMovementType.wdMove;
            sel.MoveRight( ref unit, ref count, ref obj ); 
            sel.MoveLeft( ref unit, ref count, ref obj ); 
            // When the landing cell is not a square, CellEnter runs again from there. It keeps
            // skipping ahead one line at a time until it finds a square or adds a new page.
            return ValidSquareCell( ref sel ) || CellEnter( ref sel );
        }

        // 清除单元格。
        private bool ClearCell( ref Word.Selection sel )
        {
            // Selects the whole current cell, deletes its contents and leaves a cursor inside it.
            // Any COM error returns false.
            try
            {
                IEnumerator cellsEnum = sel.Cells.GetEnumerator();
                cellsEnum.MoveNext();
                Word.Cell curCell = (Word.Cell) cellsEnum.Current;
                object unit = Word.WdUnits.wdCharacter;
                object count = 1;
                object obj = Word.WdMovementType.wdMove;
                curCell.Select();
                sel.Delete( ref unit, ref count );
                sel.MoveRight( ref unit, ref count, ref obj ); 
                sel.MoveLeft( ref unit, ref count, ref obj ); 
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
