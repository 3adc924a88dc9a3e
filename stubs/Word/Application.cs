/*
 * Stand-in for Microsoft Word, a host program that isn't available here, under the name of its
 * interop assembly. It models one open document of paragraphs and tables (DocumentText.cs) and the
 * selection in it (Selection.cs), with only the members that the pen pad calls. While a document is
 * open it registers itself as the active "Word.Application" (RunningObjectTable below).
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using HarmonyLib;

namespace Microsoft.Office.Interop.Word
{
	public enum WdUnits { wdCharacter = 1, wdCell = 12 }

	public enum WdGoToItem { wdGoToLine = 3 }

	public enum WdGoToDirection { wdGoToNext = 2 }

	public enum WdMovementType { wdMove = 0, wdExtend = 1 }

	public enum WdTextOrientation { wdTextOrientationHorizontal = 0, wdTextOrientationVerticalFarEast = 1 }

	public class Application
	{
		private readonly Document document;

		internal Application(Document document)
		{
			this.document = document;
			Selection = new Selection(this);
			Options = new Options();
			Visible = true;
		}

		public Document ActiveDocument
		{
			get
			{
				if (document == null)
				{
					throw new COMException("This command is not available because no document is open.");
				}
				return document;
			}
		}

		public Selection Selection { get; private set; }
		public Options Options { get; private set; }
		public bool Visible { get; set; }
	}

	public class Options
	{
		public bool Overtype { get; set; }
	}

	public class _Document
	{
		// Each block is a paragraph (Content) or a Table; the last one is always a paragraph.
		internal readonly List<object> Blocks = new List<object>();

		public Tables Tables
		{
			get { return new Tables(Blocks.OfType<Table>()); }
		}

		// The paragraphs and the cells, row by row, in the order of the text.
		internal List<Content> Contents()
		{
			return Blocks.SelectMany(b => b is Table ? ((Table)b).Cells.SelectMany(r => r) : new[] { (Content)b }).ToList();
		}
	}

	public class Document : _Document
	{
	}

	public class Tables : IEnumerable
	{
		private readonly List<Table> tables;

		internal Tables(IEnumerable<Table> tables)
		{
			this.tables = tables.ToList();
		}

		public int Count
		{
			get { return tables.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return tables.GetEnumerator();
		}
	}

	public class Table
	{
		// Rows of cells, from row 1; a row may hold fewer cells than another (merged cells).
		internal readonly List<List<Content>> Cells = new List<List<Content>>();
		internal readonly List<float> Heights = new List<float>();
		internal WdTextOrientation Orientation;
		internal Selection Selection;

		public Rows Rows
		{
			get { return new Rows { Count = Cells.Count }; }
		}

		public Columns Columns
		{
			get { return new Columns { Count = Cells.Max(r => r.Count) }; }
		}

		public Cell Cell(int Row, int Column)
		{
			if (Row < 1 || Row > Cells.Count || Column < 1 || Column > Cells[Row - 1].Count)
			{
				throw new COMException("The requested member of the collection does not exist.");
			}
			return new Cell(Cells[Row - 1][Column - 1]);
		}

		public void Select()
		{
			Selection.SelectWhole(this, Cells[0][0], Cells.Last().Last());
		}
	}

	public class Rows
	{
		public int Count { get; internal set; }
	}

	public class Columns
	{
		public int Count { get; internal set; }
	}

	public class Cell
	{
		internal readonly Content Content;

		internal Cell(Content content)
		{
			Content = content;
		}

		public int RowIndex
		{
			get { return Content.Row; }
		}

		public int ColumnIndex
		{
			get { return Content.Column; }
		}

		public void Select()
		{
			Content.Table.Selection.SelectWhole(Content, Content, Content);
		}
	}

	public class Cells : IEnumerable
	{
		private readonly List<Content> cells;

		internal Cells(IEnumerable<Content> cells)
		{
			this.cells = cells.ToList();
		}

		public int Count
		{
			get { return cells.Count; }
		}

		public float PreferredWidth
		{
			get { return cells[0].Width; }
		}

		// A row whose height is set by its text has no height: Word gives wdUndefined, 9999999.
		public float Height
		{
			get { return cells[0].Table.Heights[cells[0].Row - 1]; }
		}

		public IEnumerator GetEnumerator()
		{
			return cells.Select(c => new Cell(c)).GetEnumerator();
		}
	}

	public class Font
	{
		private readonly Selection selection;

		internal Font(Selection selection)
		{
			this.selection = selection;
		}

		public float Size
		{
			get { return selection.Start.Size; }
			set { selection.Each(c => c.Size = value); }
		}

		public int Position
		{
			get { return selection.Start.Position; }
			set { selection.Each(c => c.Position = value); }
		}
	}

	// Takes the place of COM's running object table: Marshal.GetActiveObject("Word.Application")
	// returns the active Word while one is registered.
	internal static class RunningObjectTable
	{
		private static Application active;
		private static Harmony harmony;

		internal static Application Active
		{
			get { return active; }
			set
			{
				if (harmony == null)
				{
					harmony = new Harmony("stubs.word.runningobjecttable");
					harmony.Patch(typeof(Marshal).GetMethod("GetActiveObject", new[] { typeof(string) }),
						new HarmonyMethod(typeof(RunningObjectTable).GetMethod("GetActiveObject", BindingFlags.Static | BindingFlags.NonPublic)));
				}
				active = value;
			}
		}

		private static bool GetActiveObject(string __0, ref object __result)
		{
			if (active == null || __0 != "Word.Application")
			{
				return true;
			}
			__result = active;
			return false;
		}
	}
}
