using System;
using System.Windows.Forms;

namespace Pen_Pad
{
    /// <summary>
    /// Holds the ink edit control through which Comman.WordInkPaste sizes ink to a font.
    /// </summary>
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }
    }
}
