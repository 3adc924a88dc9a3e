/*
 * Replacement for Microsoft.Ink's InkPicture: a picture box that collects ink. While InkEnabled, a
 * left-button drag is one stroke; its points are kept in ink space and drawn over the picture, and
 * on button up the stroke joins Ink.Strokes and Stroke is raised.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);

	public class InkCollectorStrokeEventArgs
	{
		public InkCollectorStrokeEventArgs(Stroke stroke)
		{
			Stroke = stroke;
		}

		public Stroke Stroke { get; private set; }
	}

	public class DrawingAttributes
	{
		public bool AntiAliased { get; set; }
		public bool FitToCurve { get; set; }
	}

	public class Renderer
	{
		// Ink space is HIMETRIC: 2540 units to the inch.
		public void InkSpaceToPixel(Graphics g, ref Point pt)
		{
			pt = new Point((int)(pt.X * g.DpiX / 2540), (int)(pt.Y * g.DpiY / 2540));
		}

		internal Point PixelToInkSpace(Graphics g, Point pt)
		{
			return new Point((int)(pt.X * 2540 / g.DpiX), (int)(pt.Y * 2540 / g.DpiY));
		}
	}

	public class InkPicture : PictureBox
	{
		private List<Point> drawing;

		public InkPicture()
		{
			DefaultDrawingAttributes = new DrawingAttributes();
			Ink = new Ink();
			Renderer = new Renderer();
		}

		public event InkCollectorStrokeEventHandler Stroke;

		public bool InkEnabled { get; set; }
		public DrawingAttributes DefaultDrawingAttributes { get; set; }
		public Ink Ink { get; set; }
		public Renderer Renderer { get; set; }
		/// <summary>
		/// MarginX, MarginY and EraserMode are only stored in this stub; in Microsoft.Ink the
		/// margins widen the area in which ink collection continues past the control's edges, and
		/// EraserMode chooses how an eraser removes ink.
		/// </summary>
		public int MarginX { get; set; }
		public int MarginY { get; set; }
		public InkOverlayEraserMode EraserMode { get; set; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (InkEnabled && e.Button == MouseButtons.Left)
			{
				drawing = new List<Point> { e.Location };
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (drawing != null)
			{
				drawing.Add(e.Location);
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (drawing != null)
			{
				Stroke stroke;
				using (Graphics g = CreateGraphics())
				{
					stroke = new Stroke(drawing.Select(p => Renderer.PixelToInkSpace(g, p)).ToArray());
				}
				drawing = null;
				Ink.StrokeList.Add(stroke);
				if (Stroke != null)
				{
					Stroke(this, new InkCollectorStrokeEventArgs(stroke));
				}
			}
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			pe.Graphics.SmoothingMode = DefaultDrawingAttributes.AntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
			foreach (Stroke stroke in Ink.StrokeList)
			{
				Draw(pe.Graphics, stroke.Points.Select(p => { Renderer.InkSpaceToPixel(pe.Graphics, ref p); return p; }).ToArray());
			}
			if (drawing != null)
			{
				Draw(pe.Graphics, drawing.ToArray());
			}
		}

		private void Draw(Graphics g, Point[] points)
		{
			if (points.Length < 2)
			{
				g.FillRectangle(Brushes.Black, points[0].X, points[0].Y, 2, 2);
			}
			else if (DefaultDrawingAttributes.FitToCurve)
			{
				g.DrawCurve(Pens.Black, points);
			}
			else
			{
				g.DrawLines(Pens.Black, points);
			}
		}
	}
}
