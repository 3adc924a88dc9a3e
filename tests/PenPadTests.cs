/*
 * Runs the pen pad against the Word model in DocumentText and Selection. Each test opens a
 * document from its text form, which also makes it the Word that Marshal.GetActiveObject returns.
 * It then starts the pad's entry point or calls the pad's classes directly, and compares the
 * document printed back with the cursor as {^}. Tests share the static active Word, Ui.Messages,
 * the Comman and AddTable instances and a registry value, and each sets what it needs at its
 * start.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Ink;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using Pen_Pad;
using Xunit;
using Point = System.Drawing.Point;

namespace Tests
{
	public class PenPadTests
	{
		private const string H = "table horizontal", V = "table vertical";

		// A grid page: a header row, three rows of three squares and the page-number row.
		private static string Grid(string table, float height, float width)
		{
			// Each square is "WIDTH 22 " with empty text. Grid(H, 40, 40) gives five rows: a
			// 24-high header, three rows of 40 by 40 squares at font size 22, and a 20-high
			// page-number row "- 1 -".
			string row = string.Format("row {0} | {1} 22  | {1} 22  | {1} 22 \n", height, width);
			return table + "\nrow 24 | 120 10.5 PAGE:      1\n" + row + row + row + "row 20 | 120 10.5 - 1 -\n";
		}

		// Opens the document in the Word stand-in, which registers as the running Word.
		private static Microsoft.Office.Interop.Word.Application Word(string text)
		{
			Microsoft.Office.Interop.Word.Application word = DocumentText.Open(text);
			// The first assignment also hooks Marshal.GetActiveObject, and setting null later
			// makes it find no Word.
			RunningObjectTable.Active = word;
			return word;
		}

		private static string Text(Microsoft.Office.Interop.Word.Application word)
		{
			return DocumentText.Write(word.ActiveDocument.Blocks, word.Selection);
		}

		// The cursor's table (from 1), row and column.
		private static string Where(Microsoft.Office.Interop.Word.Application word)
		{
			Selection sel = word.Selection;
			IEnumerator cells = sel.Cells.GetEnumerator();
			IEnumerator tables = sel.Tables.GetEnumerator();
			cells.MoveNext();
			tables.MoveNext();
			Cell cell = (Cell)cells.Current;
			// Only valid with the cursor in a table cell, since outside a table the selection has
			// no cell or table. The index counts from 1 among the document's tables.
			int table = word.ActiveDocument.Tables.Cast<Table>().ToList().IndexOf((Table)tables.Current) + 1;
			return table + ":" + cell.RowIndex + "," + cell.ColumnIndex;
		}

		private static void Put(Microsoft.Office.Interop.Word.Application word, int row, int column)
		{
			// The whole cell is selected. Moving right with wdMove (0) collapses past the cell's
			// end mark to the start of the next cell or paragraph, and one step left comes back to
			// the end of the cell's text, offset 0 in an empty square.
			word.ActiveDocument.Tables.Cast<Table>().Last().Cell(row, column).Select();
			object one = 1, move = 0;
			word.Selection.MoveRight(ref one, ref one, ref move);
			word.Selection.MoveLeft(ref one, ref one, ref move);
		}

		// Whether the pad's timer, which pastes its ink, still runs.
		private static bool Ticking(Form pad)
		{
			// Read by reflection, so renaming the pad's private timer field breaks these tests.
			return ((System.Timers.Timer)pad.GetType().GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pad)).Enabled;
		}

		private static Task Main(params string[] args)
		{
			return Ui.Start(() => typeof(PenPad).Assembly.EntryPoint.Invoke(null, new object[] { args }));
		}

		[Fact]
		public void AddTableAppendsAGridPageWithItsLabelAndPageNumber()
		{
			// The "x" goes into the empty square at row 3, column 2. After Add_Table, splitting on
			// "table" gives three parts: the text before the first table, the first table, and the
			// added one.
			Microsoft.Office.Interop.Word.Application word = Word(Grid(H, 40, 40) + "p 10.5 ");
			Put(word, 3, 2);
			word.Selection.TypeText("x");
			Assert.True(Main("Add_Table").Wait(10000));
			string[] pages = Text(word).Split(new[] { "table" }, StringSplitOptions.None);
			Assert.Equal(3, pages.Length);
			Assert.Contains("row 40 | 40 22  | 40 22 x", pages[1]);
			// The added page keeps the sizes and empty squares, loses the header's number, raises
			// the page-number row by 6 points and puts the cursor in its first square.
			Assert.Equal(" horizontal\nrow 24 | 120 10.5 PAGE:      \nrow 40 | 40 22 {^} | 40 22  | 40 22 \n" +
				"row 40 | 40 22  | 40 22  | 40 22 \nrow 40 | 40 22  | 40 22  | 40 22 \nrow 20 | 120 10.5+6 - 1 -\np 10.5 \n", pages[2]);
			Assert.True(word.Visible);
		}

		[Fact]
		public void AddTableEmptiesACopyOfAnotherTableAndNeedsATable()
		{
			Microsoft.Office.Interop.Word.Application word = Word("table horizontal\nrow 20 | 100 10.5 Name | 200 10.5 Ann\nrow 20 | 100 10.5 Bob | 200 10.5 Lee\n");
			AddTable.GetInstance().Add();
			// The copy keeps the 2 by 2 layout with every cell empty. It follows the paragraph
			// that Read put after the old table, and the document again ends with a paragraph.
			Assert.EndsWith("Lee\np 10.5 \ntable horizontal\nrow 20 | 100 10.5 {^} | 200 10.5 \nrow 20 | 100 10.5  | 200 10.5 \np 10.5 \n", Text(word));

			Ui.Messages.Clear();
			Word("p 10.5 text");
			// With no table in the document, Add returns false and leaves exactly one message.
			Assert.False(AddTable.GetInstance().Add());
			Assert.Equal(new[] { "未找到最后一个表格。" }, Ui.Messages);
		}

		[Fact]
		public void StartStopsWithoutWordOrTheTabletPcSetting()
		{
			// Without Word the program asks to exit: that runs apart from the window thread.
			Ui.Messages.Clear();
			RunningObjectTable.Active = null;
			typeof(PenPad).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			Word("p 10.5 text");
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\TabletPC\Controls", true);
			// The entry point runs three times in all: once with no Word, then with the value 0,
			// then with it deleted. Each run leaves one message, three in all.
			key.SetValue("EnableInkCollectionOnNonTablets", 0);
			try
			{
				Assert.True(Main().Wait(10000));
				key.DeleteValue("EnableInkCollectionOnNonTablets");
				Assert.True(Main().Wait(10000));
			}
			finally
			{
				// Restored to 1 even when an assertion fails, so later tests run with the setting
				// on.
				key.SetValue("EnableInkCollectionOnNonTablets", 1);
			}
			Assert.Equal(new[] { "获取不到激活的 Word ，请运行Word程序后尝试。", "请先安装 Tablet PC Platform SDK 和 Tablet PC 2005 Components ……",
				"请先安装 Tablet PC Platform SDK 和 Tablet PC 2005 Components ……" }, Ui.Messages);
		}

		[Fact]
		public void HandwritingIsPastedAtTheFontSizeAndMovesToTheNextSquare()
		{
			Microsoft.Office.Interop.Word.Application word = Word(Grid(H, 40, 40));
			Put(word, 2, 1);
			Task main = Main();
			PenPad pad = Ui.WaitForm<PenPad>(main);
			// Writing in the left box pastes what the right box holds at once.
			Ui.Draw(pad.Controls["InkPictureRight"], new Point(20, 20), new Point(90, 60));
			Ui.Draw(pad.Controls["InkPictureLeft"], new Point(20, 20), new Point(60, 100));
			Assert.Contains("row 40 | 40 22 {ink 30.7x22} | 40 22 {^} |", Text(word));
			// Waits for at least three '{': the two inks and the cursor.
			Ui.Wait(() => Text(word).Split('{').Length > 3 ? word : null, main);
			// The inks are 22 points high, the squares' font size, and each paste leaves the
			// cursor in the next square.
			Assert.Contains("row 40 | 40 22 {ink 30.7x22} | 40 22 {ink 11x22} | 40 22 {^}\n", Text(word));
			Assert.False(pad.Controls["TAB"].Enabled || pad.Controls["Delete"].Enabled || pad.Controls["Insert"].Enabled || pad.Controls["ENGLISH"].Enabled);
			Assert.Empty(((InkPicture)pad.Controls["InkPictureLeft"]).Ink.StrokeList);
			pad.Invoke(new MethodInvoker(pad.Close));
			Assert.True(main.Wait(10000));
			Assert.False(Ticking(pad));
		}

		[Fact]
		public void KeysTypeOutsideTheGrid()
		{
			// The cursor is after "abc".
			Microsoft.Office.Interop.Word.Application word = Word("p 10.5 abc{^}defghijklmnop");
			Task main = Main();
			PenPad pad = Ui.WaitForm<PenPad>(main);
			foreach (string key in new[] { "BACKSPACE", "Delete", "SPACE", "TAB", "ENTER", "Insert" })
			{
				Ui.Click(pad, key);
			}
			// Backspace removes "c" and Delete removes "d". Space and Tab together leave twelve
			// spaces, and Enter splits the paragraph before "e".
			Assert.Equal("p 10.5 ab    " + "        \np 10.5 {^}efghijklmnop\n", Text(word));
			Assert.True(word.Options.Overtype);
			pad.Invoke(new MethodInvoker(pad.Close));
			Assert.True(main.Wait(10000));
		}

		[Theory]
		[InlineData(H, 40, 40, "1:2,1", "1:2,2", "1:2,3", "1:3,1", "1:4,3")]
		[InlineData(V, 9999999, 45, "1:2,3", "1:3,3", "1:4,3", "1:2,2", "1:4,1")]
		public void GridKeysStepThroughTheSquares(string table, float height, float width, string first, string next, string afterNext, string nextLine, string last)
		{
			Microsoft.Office.Interop.Word.Application word = Word(Grid(table, height, width));
			Selection sel = word.Selection;
			Comman comman = Comman.GetInstance();
			Put(word, 1, 1);
			// The 120 by 24 header cell isn't a square.
			Assert.False(comman.ValidSquareCell(ref sel));
			Put(word, int.Parse(first.Substring(2, 1)), int.Parse(first.Substring(4)));
			Assert.False(comman.CellBackSpace(ref sel));
			Assert.True(comman.MoveToNextCell(ref sel));
			Assert.Equal(next, Where(word));
			sel.TypeText("x");
			comman.MoveToNextCell(ref sel);
			Assert.Equal(afterNext, Where(word));
			// The backspace returns to the square holding "x" and removes it.
			Assert.True(comman.CellBackSpace(ref sel));
			Assert.Equal(next, Where(word));
			Assert.DoesNotContain("x", Text(word));
			Assert.True(comman.CellEnter(ref sel));
			Assert.Equal(nextLine, Where(word));
			Put(word, int.Parse(last.Substring(2, 1)), int.Parse(last.Substring(4)));
			Assert.True(comman.MoveToNextCell(ref sel));
			Assert.Equal("2" + first.Substring(1), Where(word));
		}

		[Theory]
		[InlineData(40, 40, true)]
		[InlineData(30, 28, true)]
		[InlineData(40, 46, false)]
		[InlineData(52, 50, false)]
		[InlineData(9999999, 45, true)]
		[InlineData(9999999, 60, false)]
		[InlineData(40, 0, false)]
		public void ValidSquareCellTakesCellsOfNearlyEqualSides(float height, float width, bool square)
		{
			Microsoft.Office.Interop.Word.Application word = Word("table horizontal\nrow " + height + " | " + width + " 22 {^}\n");
			Selection sel = word.Selection;
			Assert.Equal(square, Comman.GetInstance().ValidSquareCell(ref sel));
		}

		[Theory]
		[InlineData(false, 0, 0, 7000, 1000, "0,0,80,11")]
		[InlineData(false, 500, 500, 800, 600, "90,90,145,108")]
		[InlineData(false, 0, 0, 1800, 1200, "0,0,145,104")]
		[InlineData(true, 0, 0, 7000, 1000, "0,0,700,100")]
		[InlineData(false, 0, 0, 1000, 2000, "0,0,120,240")]
		[InlineData(false, 0, 0, 400, 900, "0,0,80,180")]
		public void WordInkPasteScalesTheInkByItsShape(bool english, int x, int y, int width, int height, string scaled)
		{
			// Without Word the paste stops after the scaling, and the scaled strokes stay.
			Ui.Messages.Clear();
			RunningObjectTable.Active = null;
			InkPicture picture = new InkPicture();
			picture.Ink.StrokeList.Add(new Stroke(new[] { new Point(x, y), new Point(x + width, y + height) }));
			Assert.False(Comman.GetInstance().WordInkPaste(ref picture, english ? PadMode.EN_PAD : PadMode.CH_TIMER_PAD));
			Rectangle box = picture.Ink.Strokes.GetBoundingBox();
			Assert.Equal(scaled, box.X + "," + box.Y + "," + box.Width + "," + box.Height);
		}

		[Fact]
		public void EnSwitchesToTheEnglishPadAndChBackAtTheSamePlace()
		{
			Word("p 10.5 text{^}");
			Task main = Main();
			PenPad pad = Ui.WaitForm<PenPad>(main);
			Point place = pad.Location;
			Ui.Click(pad, "ENGLISH");
			PenPadEn en = Ui.WaitForm<PenPadEn>(main);
			Assert.Equal(place, en.Location);
			Ui.Click(en, "CHINESE");
			// The Chinese pad comes back as a new form, so the wait skips the first one.
			pad = Ui.Wait(() => System.Windows.Forms.Application.OpenForms.OfType<PenPad>().FirstOrDefault(f => f.Visible && f != pad), main);
			Assert.Equal(place, pad.Location);
			pad.Invoke(new MethodInvoker(pad.Close));
			Assert.True(main.Wait(10000));
		}

		[Fact]
		public void EnglishPadPastesInkAndKeepsItsHeightWhenResized()
		{
			Microsoft.Office.Interop.Word.Application word = Word("p 12 text{^}");
			PenPadEn pad = null;
			Task run = Ui.Start(() => System.Windows.Forms.Application.Run(pad = new PenPadEn()));
			Ui.Wait(() => pad != null && pad.Visible ? pad : null, run);
			Ui.Draw(pad.Controls["InkPictureEn"], new Point(10, 40), new Point(150, 80));
			Ui.Wait(() => Text(word).Contains("{ink") ? word : null, run);
			Ui.Click(pad, "SPACE");
			// The ink takes the paragraph's font size, 12, as its height, and the space follows
			// it.
			Assert.Equal("p 12 text{ink 41.9x12} {^}\n", Text(word));
			pad.Invoke(new MethodInvoker(() => pad.Size = new Size(300, 400)));
			// Asking for 300 by 400 gives 561 by 157, and the CHINESE button stays 60 from the
			// left of the right edge.
			Assert.Equal(new Size(561, 157), pad.Size);
			Assert.Equal(561 - 60, pad.Controls["CHINESE"].Left);
			pad.Invoke(new MethodInvoker(pad.Close));
			Assert.True(run.Wait(10000));
			Assert.False(Ticking(pad));
		}
	}
}
