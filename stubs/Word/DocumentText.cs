/*
 * Part of the Word stand-in: the text of a paragraph or a table cell (Content), and the plain-text
 * document file that the stand-in opens and prints. One line a paragraph or a table row:
 *
 *   p SIZE TEXT                                    a paragraph
 *   table horizontal|vertical                      a table, its rows follow
 *   row HEIGHT | WIDTH SIZE TEXT | WIDTH SIZE TEXT  one row, each cell's width and font in points
 *
 * SIZE is the font size, with +N where the text is raised by N points. In TEXT, {^} is the cursor,
 * {p} a paragraph mark inside a cell and {ink WxH} an ink object of W by H points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
	internal class Content
	{
		internal const char InkObject = '\uFFFC';
		// The text, with InkObject where each of Inks stands, in order.
		internal string Text = "";
		internal readonly List<SizeF> Inks = new List<SizeF>();
		internal float Size = 10.5f;
		internal int Position;
		// A cell's table, place (from 1) and preferred width; a paragraph has no table.
		internal Table Table;
		internal int Row, Column;
		internal float Width;

		private int InksBefore(int offset)
		{
			return Text.Take(offset).Count(c => c == InkObject);
		}

		internal void Insert(int offset, string text, IEnumerable<SizeF> inks)
		{
			Inks.InsertRange(InksBefore(offset), inks);
			Text = Text.Insert(offset, text);
		}

		internal void Remove(int from, int to)
		{
			int first = InksBefore(from);
			Inks.RemoveRange(first, InksBefore(to) - first);
			Text = Text.Remove(from, to - from);
		}

		// Cuts the text from offset on into a new paragraph of the same font.
		internal Content Split(int offset)
		{
			Content tail = new Content { Size = Size, Position = Position };
			tail.Insert(0, Text.Substring(offset), Inks.Skip(InksBefore(offset)).ToList());
			Remove(offset, Text.Length);
			return tail;
		}
	}

	internal static class DocumentText
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		// Opens a document file's text in a new Word, the cursor where {^} stands or at the start.
		internal static Application Open(string text)
		{
			Document document = new Document();
			Application word = new Application(document);
			Content cursor = null;
			int offset = 0;
			Read(text, document.Blocks, word.Selection, ref cursor, ref offset);
			word.Selection.Collapse(cursor ?? document.Contents()[0], offset);
			return word;
		}

		internal static void Read(string text, List<object> blocks, Selection selection, ref Content cursor, ref int offset)
		{
			Table table = null;
			foreach (string line in text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
			{
				string[] words = line.Split(new[] { ' ' }, 3);
				if (words[0] == "p")
				{
					blocks.Add(ReadContent(words, ref cursor, ref offset));
					table = null;
				}
				else if (words[0] == "table")
				{
					table = new Table { Selection = selection };
					table.Orientation = words[1] == "vertical" ? WdTextOrientation.wdTextOrientationVerticalFarEast : WdTextOrientation.wdTextOrientationHorizontal;
					blocks.Add(table);
				}
				else if (words[0] == "row" && table != null)
				{
					string[] cells = line.Split(new[] { " | " }, StringSplitOptions.None);
					table.Heights.Add(float.Parse(cells[0].Substring(4), Invariant));
					List<Content> row = new List<Content>();
					foreach (string cell in cells.Skip(1))
					{
						string[] parts = cell.Split(new[] { ' ' }, 3);
						Content content = ReadContent(parts, ref cursor, ref offset);
						content.Width = float.Parse(parts[0], Invariant);
						content.Table = table;
						content.Row = table.Cells.Count + 1;
						content.Column = row.Count + 1;
						row.Add(content);
					}
					table.Cells.Add(row);
				}
				else
				{
					throw new FormatException("Not a line of a document: " + line);
				}
			}
			if (blocks.Count == 0 || blocks.Last() is Table)
			{
				blocks.Add(new Content());
			}
		}

		// words: anything, the font size (with +position) and the text.
		private static Content ReadContent(string[] words, ref Content cursor, ref int offset)
		{
			string[] font = words[1].Split('+');
			Content content = new Content { Size = float.Parse(font[0], Invariant), Position = font.Length > 1 ? int.Parse(font[1], Invariant) : 0 };
			foreach (string part in Regex.Split(words.Length > 2 ? words[2] : "", @"(\{\^\}|\{p\}|\{ink [0-9.]+x[0-9.]+\})"))
			{
				if (part == "{^}")
				{
					cursor = content;
					offset = content.Text.Length;
				}
				else if (part == "{p}")
				{
					content.Insert(content.Text.Length, "\r", new SizeF[0]);
				}
				else if (part.StartsWith("{ink "))
				{
					string[] size = part.Substring(5, part.Length - 6).Split('x');
					content.Insert(content.Text.Length, Content.InkObject.ToString(), new[] { new SizeF(float.Parse(size[0], Invariant), float.Parse(size[1], Invariant)) });
				}
				else
				{
					content.Insert(content.Text.Length, part, new SizeF[0]);
				}
			}
			return content;
		}

		internal static string Write(IEnumerable<object> blocks, Selection selection)
		{
			StringBuilder text = new StringBuilder();
			foreach (object block in blocks)
			{
				Table table = block as Table;
				if (table == null)
				{
					text.Append("p ").Append(Write((Content)block, selection)).Append('\n');
					continue;
				}
				text.Append(table.Orientation == WdTextOrientation.wdTextOrientationVerticalFarEast ? "table vertical\n" : "table horizontal\n");
				for (int row = 0; row < table.Cells.Count; row++)
				{
					text.Append("row ").Append(Number(table.Heights[row]));
					foreach (Content cell in table.Cells[row])
					{
						text.Append(" | ").Append(Number(cell.Width)).Append(' ').Append(Write(cell, selection));
					}
					text.Append('\n');
				}
			}
			return text.ToString();
		}

		private static string Write(Content content, Selection selection)
		{
			StringBuilder text = new StringBuilder(Number(content.Size));
			if (content.Position != 0)
			{
				text.Append('+').Append(content.Position.ToString(Invariant));
			}
			text.Append(' ');
			int ink = 0;
			for (int i = 0; i <= content.Text.Length; i++)
			{
				if (selection.Start == content && selection.StartOffset == i)
				{
					text.Append("{^}");
				}
				if (i == content.Text.Length)
				{
					break;
				}
				char c = content.Text[i];
				if (c == Content.InkObject)
				{
					SizeF size = content.Inks[ink++];
					text.Append("{ink ").Append(Number(size.Width)).Append('x').Append(Number(size.Height)).Append('}');
				}
				else
				{
					text.Append(c == '\r' ? "{p}" : c.ToString());
				}
			}
			return text.ToString();
		}

		private static string Number(float value)
		{
			return value.ToString("0.#", Invariant);
		}
	}
}
