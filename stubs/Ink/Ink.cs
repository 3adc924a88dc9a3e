/*
 * Replacement for the Tablet PC ink library (Microsoft.Ink), which no registry serves and which
 * doesn't run here: the ink, its strokes and the ink clipboard. Strokes are kept in ink space
 * (HIMETRIC, 0.01 mm) as the points that were drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public enum BoundingBoxMode { PointsOnly = 2 }

	public enum InkClipboardFormats { TextInk = 6 }

	public enum InkClipboardModes { Copy = 0 }

	public enum InkOverlayEraserMode { PointErase = 1 }

	public class Stroke
	{
		internal Point[] Points;

		internal Stroke(Point[] points)
		{
			Points = points;
		}

		public Rectangle GetBoundingBox(BoundingBoxMode mode)
		{
			return Bounds(Points);
		}

		internal static Rectangle Bounds(IEnumerable<Point> points)
		{
			if (!points.Any())
			{
				return Rectangle.Empty;
			}
			return Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
		}
	}

	public class Strokes : IEnumerable
	{
		private readonly List<Stroke> list;

		internal Strokes(List<Stroke> list)
		{
			this.list = list;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public Rectangle GetBoundingBox()
		{
			return Stroke.Bounds(list.SelectMany(s => s.Points));
		}

		// Maps the strokes' bounding box onto rect.
		public void ScaleToRectangle(Rectangle rect)
		{
			Rectangle box = GetBoundingBox();
			Transform(p => new Point(
				rect.X + (box.Width == 0 ? 0 : (int)((long)(p.X - box.X) * rect.Width / box.Width)),
				rect.Y + (box.Height == 0 ? 0 : (int)((long)(p.Y - box.Y) * rect.Height / box.Height))));
		}

		public void Scale(float scaleX, float scaleY)
		{
			Transform(p => new Point((int)(p.X * scaleX), (int)(p.Y * scaleY)));
		}

		private void Transform(Func<Point, Point> map)
		{
			foreach (Stroke stroke in list)
			{
				stroke.Points = stroke.Points.Select(map).ToArray();
			}
		}

		// The ink clipboard format of this replacement: each stroke's points as "x,y" pairs
		// separated by spaces, the strokes separated by ';'.
		internal const string ClipboardFormat = "Ink Strokes";

		internal string Serialize()
		{
			return string.Join(";", list.Select(s => string.Join(" ", s.Points.Select(p =>
				p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture)))));
		}

		internal static List<Stroke> Parse(string text)
		{
			return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new Stroke(
				s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(','))
				.Select(p => new Point(int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture))).ToArray())).ToList();
		}
	}

	public class Ink
	{
		internal readonly List<Stroke> StrokeList = new List<Stroke>();

		public Strokes Strokes
		{
			get { return new Strokes(StrokeList); }
		}

		public void DeleteStrokes()
		{
			StrokeList.Clear();
		}

		public IDataObject ClipboardCopy(Strokes strokes, InkClipboardFormats formats, InkClipboardModes modes)
		{
			DataObject data = new DataObject(Strokes.ClipboardFormat, strokes.Serialize());
			Clipboard.SetDataObject(data);
			return data;
		}

		public bool CanPaste()
		{
			return Clipboard.ContainsData(Strokes.ClipboardFormat);
		}
	}
}
