/*
 * Replacement for Microsoft.Ink's InkEdit: a rich text box that holds ink as text. Paste takes the
 * ink from the clipboard as one object; setting Font while it is selected sizes the ink to that
 * font, its height becoming the font's size; Copy puts the ink back on the clipboard.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public class InkEdit : RichTextBox
	{
		// Stands for the ink object in the text.
		private const string InkObject = "\uFFFC";
		private List<Stroke> ink;

		public new void Paste()
		{
			if (!Clipboard.ContainsData(Strokes.ClipboardFormat))
			{
				base.Paste();
				return;
			}
			ink = Strokes.Parse((string)Clipboard.GetData(Strokes.ClipboardFormat));
			SelectedText = InkObject;
		}

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				if (ink != null && SelectedText.Contains(InkObject))
				{
					Strokes strokes = new Strokes(ink);
					Rectangle box = strokes.GetBoundingBox();
					float size = value.SizeInPoints * 2540 / 72;
					float scale = size / (box.Height > 0 ? box.Height : box.Width > 0 ? box.Width : size);
					strokes.Scale(scale, scale);
				}
			}
		}

		public new void Copy()
		{
			if (ink == null || !SelectedText.Contains(InkObject))
			{
				base.Copy();
				return;
			}
			Clipboard.SetDataObject(new DataObject(Strokes.ClipboardFormat, new Strokes(ink).Serialize()));
		}
	}
}
