namespace Pen_Pad
{
    partial class PenPad
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Close();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenPad));
            this.CHINESE = new System.Windows.Forms.Button();
            this.ENGLISH = new System.Windows.Forms.Button();
            this.Insert = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.BACKSPACE = new System.Windows.Forms.Button();
            this.SPACE = new System.Windows.Forms.Button();
            this.ENTER = new System.Windows.Forms.Button();
            this.TAB = new System.Windows.Forms.Button();
            this.InkPictureRight = new Microsoft.Ink.InkPicture();
            this.InkPictureLeft = new Microsoft.Ink.InkPicture();
            ((System.ComponentModel.ISupportInitialize)(this.InkPictureRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InkPictureLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // CHINESE
            // 
            this.CHINESE.Location = new System.Drawing.Point(467, 4);
            this.CHINESE.Name = "CHINESE";
            this.CHINESE.Size = new System.Drawing.Size(49, 58);
            this.CHINESE.TabIndex = 0;
            this.CHINESE.Text = "CH";
            this.CHINESE.UseVisualStyleBackColor = true;
            // 
            // ENGLISH
            // 
            this.ENGLISH.Location = new System.Drawing.Point(467, 69);
            this.ENGLISH.Name = "ENGLISH";
            this.ENGLISH.Size = new System.Drawing.Size(49, 58);
            this.ENGLISH.TabIndex = 1;
            this.ENGLISH.Text = "EN";
            this.ENGLISH.UseVisualStyleBackColor = true;
            this.ENGLISH.Click += new System.EventHandler(this.ENGLISH_Click);
            // 
            // Insert
            // 
            this.Insert.Location = new System.Drawing.Point(307, 4);
            this.Insert.Name = "Insert";
            this.Insert.Size = new System.Drawing.Size(69, 35);
            this.Insert.TabIndex = 2;
            this.Insert.Text = "INS";
            this.Insert.UseVisualStyleBackColor = true;
            this.Insert.Click += new System.EventHandler(this.Insert_Click);
            // 
            // Delete
            // 
            this.Delete.Location = new System.Drawing.Point(386, 4);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(69, 35);
            this.Delete.TabIndex = 3;
            this.Delete.Text = "DEL";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // BACKSPACE
            // 
            this.BACKSPACE.Location = new System.Drawing.Point(307, 48);
            this.BACKSPACE.Name = "BACKSPACE";
            this.BACKSPACE.Size = new System.Drawing.Size(69, 35);
            this.BACKSPACE.TabIndex = 4;
            this.BACKSPACE.Text = "Backspace";
            this.BACKSPACE.UseVisualStyleBackColor = true;
            this.BACKSPACE.Click += new System.EventHandler(this.BACKSPACE_Click);
            // 
            // SPACE
            // 
            this.SPACE.Location = new System.Drawing.Point(386, 48);
            this.SPACE.Name = "SPACE";
            this.SPACE.Size = new System.Drawing.Size(69, 35);
            this.SPACE.TabIndex = 5;
            this.SPACE.Text = "Space";
            this.SPACE.UseVisualStyleBackColor = true;
            this.SPACE.Click += new System.EventHandler(this.SPACE_Click);
            // 
            // ENTER
            // 
            this.ENTER.Location = new System.Drawing.Point(307, 92);
            this.ENTER.Name = "ENTER";
            this.ENTER.Size = new System.Drawing.Size(69, 35);
            this.ENTER.TabIndex = 6;
            this.ENTER.Text = "Return";
            this.ENTER.UseVisualStyleBackColor = true;
            this.ENTER.Click += new System.EventHandler(this.ENTER_Click);
            // 
            // TAB
            // 
            this.TAB.Location = new System.Drawing.Point(386, 92);
            this.TAB.Name = "TAB";
            this.TAB.Size = new System.Drawing.Size(69, 35);
            this.TAB.TabIndex = 7;
            this.TAB.Text = "Tab";
            this.TAB.UseVisualStyleBackColor = true;
            this.TAB.Click += new System.EventHandler(this.TAB_Click);
            // 
            // InkPictureRight
            // 
            this.InkPictureRight.BackColor = System.Drawing.SystemColors.HighlightText;
            this.InkPictureRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.InkPictureRight.Image = global::Pen_Pad.Properties.Resources.CH1;
            this.InkPictureRight.Location = new System.Drawing.Point(163, 4);
            this.InkPictureRight.MarginX = -2147483648;
            this.InkPictureRight.MarginY = -2147483648;
            this.InkPictureRight.Name = "InkPictureRight";
            this.InkPictureRight.Size = new System.Drawing.Size(123, 123);
            this.InkPictureRight.TabIndex = 9;
            this.InkPictureRight.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.InkPictureRight_Stroke);
            this.InkPictureRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InkPictureRight_MouseDown);
            // 
            // InkPictureLeft
            // 
            this.InkPictureLeft.BackColor = System.Drawing.SystemColors.HighlightText;
            this.InkPictureLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.InkPictureLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.InkPictureLeft.Image = global::Pen_Pad.Properties.Resources.CH1;
            this.InkPictureLeft.Location = new System.Drawing.Point(21, 4);
            this.InkPictureLeft.MarginX = -2147483648;
            this.InkPictureLeft.MarginY = -2147483648;
            this.InkPictureLeft.Name = "InkPictureLeft";
            this.InkPictureLeft.Size = new System.Drawing.Size(123, 123);
            this.InkPictureLeft.TabIndex = 8;
            this.InkPictureLeft.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.InkPictureLeft_Stroke);
            this.InkPictureLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InkPictureLeft_MouseDown);
            // 
            // PenPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 136);
            this.Controls.Add(this.InkPictureRight);
            this.Controls.Add(this.InkPictureLeft);
            this.Controls.Add(this.TAB);
            this.Controls.Add(this.ENTER);
            this.Controls.Add(this.SPACE);
            this.Controls.Add(this.BACKSPACE);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.Insert);
            this.Controls.Add(this.ENGLISH);
            this.Controls.Add(this.CHINESE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PenPad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pen Panel";
            this.Load += new System.EventHandler(this.PenPad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.InkPictureRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InkPictureLeft)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button CHINESE;
        private System.Windows.Forms.Button ENGLISH;
        private System.Windows.Forms.Button Insert;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button BACKSPACE;
        private System.Windows.Forms.Button SPACE;
        private System.Windows.Forms.Button ENTER;
        private System.Windows.Forms.Button TAB;
        private Microsoft.Ink.InkPicture InkPictureLeft;
        private Microsoft.Ink.InkPicture InkPictureRight;
    }
}
