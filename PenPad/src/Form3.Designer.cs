namespace Pen_Pad
{
    partial class Form3
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.inkEdit1 = new Microsoft.Ink.InkEdit();
            this.SuspendLayout();
            // 
            // inkEdit1
            // 
            this.inkEdit1.Location = new System.Drawing.Point(12, 12);
            this.inkEdit1.Name = "inkEdit1";
            this.inkEdit1.Size = new System.Drawing.Size(260, 100);
            this.inkEdit1.TabIndex = 0;
            this.inkEdit1.Text = "";
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 124);
            this.Controls.Add(this.inkEdit1);
            this.Name = "Form3";
            this.Text = "Form3";
            this.ResumeLayout(false);
        }

        public Microsoft.Ink.InkEdit inkEdit1;
    }
}
