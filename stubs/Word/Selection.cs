/*
 * Part of the Word stand-in: the selection, an insertion point, a range inside one paragraph or
 * cell (or across the mark between two paragraphs), a whole cell or a whole table, and what the
 * pen pad does with it. The text runs through the paragraphs and the cells row by row, and the
 * mark at the end of each counts as one character.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
	public class Selection
	{
		// The ink format that the pen pad's ink library leaves on the clipboard.
		private const string InkFormat = "Ink Strokes";
		private const string TableFormat = "Word Table";
		private readonly Application application;
		internal Content Start, End;
		internal int StartOffset, EndOffset;
		// The cell (a Content) or Table selected whole, else null.
		private object whole;

		internal Selection(Application application)
		{
			this.application = application;
		}

		private Document Document
		{
			get { return application.ActiveDocument; }
		}

		private bool Collapsed
		{
			get { return whole == null && Start == End && StartOffset == EndOffset; }
		}

		internal void Collapse(Content content, int offset)
		{
			Start = End = content;
			StartOffset = EndOffset = offset;
			whole = null;
		}

		internal void SelectWhole(object cellOrTable, Content first, Content last)
		{
			Start = first;
			End = last;
			StartOffset = 0;
			EndOffset = last.Text.Length;
			whole = cellOrTable;
		}

		// Every paragraph or cell that the selection touches.
		internal void Each(Action<Content> action)
		{
			List<Content> contents = Document.Contents();
			contents.Skip(contents.IndexOf(Start)).Take(contents.IndexOf(End) - contents.IndexOf(Start) + 1).ToList().ForEach(action);
		}

		public Font Font
		{
			get { return new Font(this); }
		}

		public Cells Cells
		{
			get
			{
				Table table = whole as Table;
				if (table != null)
				{
					return new Cells(table.Cells.SelectMany(r => r));
				}
				return new Cells(Start.Table != null ? new[] { Start } : new Content[0]);
			}
		}

		public Tables Tables
		{
			get { return new Tables(Start.Table != null ? new[] { Start.Table } : new Table[0]); }
		}

		public WdTextOrientation Orientation
		{
			get { return Start.Table != null ? Start.Table.Orientation : WdTextOrientation.wdTextOrientationHorizontal; }
		}

		public string Text
		{
			get
			{
				if (Start == End)
				{
					return Start.Text.Substring(StartOffset, EndOffset - StartOffset);
				}
				return Start.Text.Substring(StartOffset) + "\r" + End.Text.Substring(0, EndOffset);
			}
		}

		// One character forward (direction 1) or back (-1) through the text; false at its ends.
		private bool Step(ref Content content, ref int offset, int direction)
		{
			List<Content> contents = Document.Contents();
			int index = contents.IndexOf(content);
			if (direction > 0 ? offset < content.Text.Length : offset > 0)
			{
				offset += direction;
			}
			else if (index + direction >= 0 && index + direction < contents.Count)
			{
				content = contents[index + direction];
				offset = direction > 0 ? 0 : content.Text.Length;
			}
			else
			{
				return false;
			}
			return true;
		}

		private void MoveBy(int direction, object Count, object Extend)
		{
			int count = Convert.ToInt32(Count);
			if (Convert.ToInt32(Extend) == (int)WdMovementType.wdExtend)
			{
				// The start moves back or the end forward; only the mark between two paragraphs
				// is crossed.
				whole = null;
				for (; count > 0; count--)
				{
					Content from = direction < 0 ? Start : End;
					Content content = from;
					int offset = direction < 0 ? StartOffset : EndOffset;
					if (!Step(ref content, ref offset, direction) || content != from && (content.Table != null || from.Table != null))
					{
						break;
					}
					if (direction < 0)
					{
						Start = content;
						StartOffset = offset;
					}
					else
					{
						End = content;
						EndOffset = offset;
					}
				}
				return;
			}
			if (!Collapsed && count > 0)
			{
				// Collapsing counts as one unit; a whole cell or table ends after its last mark.
				Content content = direction < 0 ? Start : End;
				int offset = direction < 0 ? StartOffset : EndOffset;
				if (whole != null && direction > 0)
				{
					Step(ref content, ref offset, 1);
				}
				Collapse(content, offset);
				count--;
			}
			Content at = Start;
			int atOffset = StartOffset;
			while (count-- > 0 && Step(ref at, ref atOffset, direction))
			{
			}
			Collapse(at, atOffset);
		}

		public void MoveLeft(ref object Unit, ref object Count, ref object Extend)
		{
			MoveBy(-1, Count, Extend);
		}

		public void MoveRight(ref object Unit, ref object Count, ref object Extend)
		{
			MoveBy(1, Count, Extend);
		}

		// By cells: to the start of the next or previous cell of the table, row by row.
		public void Move(ref object Unit, ref object Count)
		{
			if (Start.Table == null)
			{
				return;
			}
			List<Content> cells = Start.Table.Cells.SelectMany(r => r).ToList();
			int index = cells.IndexOf(Start) + Convert.ToInt32(Count);
			if (index >= 0 && index < cells.Count)
			{
				Collapse(cells[index], 0);
			}
		}

		// To the start of the line Count lines on: a paragraph is a line, and so is a table row.
		public void GoTo(ref object What, ref object Which, ref object Count, ref object Name)
		{
			List<Content> lines = Document.Blocks.SelectMany(b => b is Table ? ((Table)b).Cells.Select(r => r[0]) : new[] { (Content)b }).ToList();
			int line = lines.FindIndex(l => l == Start || l.Table != null && l.Table == Start.Table && l.Row == Start.Row);
			Collapse(lines[Math.Min(line + Convert.ToInt32(Count), lines.Count - 1)], 0);
		}

		// Deletes Count characters after the cursor, or what is selected; a selected cell or
		// table is emptied and stays selected.
		public void Delete(ref object Unit, ref object Count)
		{
			if (whole != null)
			{
				Each(c => c.Remove(0, c.Text.Length));
				SelectWhole(whole, Start, End);
				return;
			}
			if (Collapsed)
			{
				MoveBy(1, Count, WdMovementType.wdExtend);
			}
			Replace();
		}

		// Removes what is selected and leaves the cursor where it began.
		private void Replace()
		{
			if (whole != null)
			{
				Each(c => c.Remove(0, c.Text.Length));
			}
			else if (Start == End)
			{
				Start.Remove(StartOffset, EndOffset);
			}
			else
			{
				Start.Remove(StartOffset, Start.Text.Length);
				Start.Insert(StartOffset, End.Text.Substring(EndOffset), End.Inks.Skip(End.Inks.Count - End.Text.Skip(EndOffset).Count(c => c == Content.InkObject)).ToList());
				Document.Blocks.Remove(End);
			}
			Collapse(Start, StartOffset);
		}

		public void TypeText(string Text)
		{
			bool overtype = Collapsed && application.Options.Overtype;
			Replace();
			if (overtype)
			{
				Start.Remove(StartOffset, Math.Min(StartOffset + Text.Length, Start.Text.Length));
			}
			Insert(Text, new SizeF[0]);
		}

		private void Insert(string text, IEnumerable<SizeF> inks)
		{
			Start.Insert(StartOffset, text, inks);
			Collapse(Start, StartOffset + text.Length);
		}

		// Starts a new paragraph at the cursor; inside a cell the mark stays in the cell.
		public void TypeParagraph()
		{
			Replace();
			if (Start.Table != null)
			{
				Insert("\r", new SizeF[0]);
				return;
			}
			Content next = Start.Split(StartOffset);
			Document.Blocks.Insert(Document.Blocks.IndexOf(Start) + 1, next);
			Collapse(next, 0);
		}

		public void TypeBackspace()
		{
			if (Collapsed)
			{
				MoveBy(-1, 1, WdMovementType.wdExtend);
			}
			Replace();
		}

		public void Copy()
		{
			DataObject data = new DataObject(DataFormats.UnicodeText, Text);
			if (whole is Table)
			{
				data.SetData(TableFormat, DocumentText.Write(new[] { whole }, this));
			}
			Clipboard.SetDataObject(data);
		}

		// Ink becomes one inline ink object of the ink's size; a copied table becomes a new table
		// before the paragraph at the cursor; text is typed in.
		public void Paste()
		{
			IDataObject data = Clipboard.GetDataObject();
			Replace();
			if (data.GetDataPresent(InkFormat))
			{
				List<Point> points = ((string)data.GetData(InkFormat)).Split(new[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(p => p.Split(',')).Select(p => new Point(int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture))).ToList();
				// Ink space is in 0.01 mm, 2540 to the inch of 72 points.
				SizeF size = new SizeF((points.Max(p => p.X) - points.Min(p => p.X)) * 72f / 2540, (points.Max(p => p.Y) - points.Min(p => p.Y)) * 72f / 2540);
				Insert(Content.InkObject.ToString(), new[] { size });
			}
			else if (data.GetDataPresent(TableFormat))
			{
				if (Start.Table != null)
				{
					throw new NotSupportedException("The Word stand-in has no tables inside tables.");
				}
				List<object> pasted = new List<object>();
				Content cursor = null;
				int offset = 0;
				DocumentText.Read((string)data.GetData(TableFormat), pasted, this, ref cursor, ref offset);
				if (StartOffset > 0)
				{
					TypeParagraph();
				}
				Document.Blocks.Insert(Document.Blocks.IndexOf(Start), pasted[0]);
			}
			else if (data.GetDataPresent(DataFormats.UnicodeText))
			{
				Insert((string)data.GetData(DataFormats.UnicodeText), new SizeF[0]);
			}
		}
	}
}
