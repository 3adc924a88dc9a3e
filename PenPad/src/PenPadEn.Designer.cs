namespace Pen_Pad
{
    partial class PenPadEn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenPadEn));
            this.TAB = new System.Windows.Forms.Button();
            this.ENTER = new System.Windows.Forms.Button();
            this.SPACE = new System.Windows.Forms.Button();
            this.BACKSPACE = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.Insert = new System.Windows.Forms.Button();
            this.ENGLISH = new System.Windows.Forms.Button();
            this.CHINESE = new System.Windows.Forms.Button();
            this.InkPictureEn = new Microsoft.Ink.InkPicture();
            ((System.ComponentModel.ISupportInitialize)(this.InkPictureEn)).BeginInit();
            this.SuspendLayout();
            // 
            // TAB
            // 
            this.TAB.Location = new System.Drawing.Point(422, 81);
            this.TAB.Name = "TAB";
            this.TAB.Size = new System.Drawing.Size(69, 30);
            this.TAB.TabIndex = 16;
            this.TAB.Text = "Tab";
            this.TAB.UseVisualStyleBackColor = true;
            this.TAB.Click += new System.EventHandler(this.TAB_Click);
            // 
            // ENTER
            // 
            this.ENTER.Location = new System.Drawing.Point(347, 81);
            this.ENTER.Name = "ENTER";
            this.ENTER.Size = new System.Drawing.Size(69, 30);
            this.ENTER.TabIndex = 15;
            this.ENTER.Text = "Return";
            this.ENTER.UseVisualStyleBackColor = true;
            this.ENTER.Click += new System.EventHandler(this.ENTER_Click);
            // 
            // SPACE
            // 
            this.SPACE.Location = new System.Drawing.Point(422, 46);
            this.SPACE.Name = "SPACE";
            this.SPACE.Size = new System.Drawing.Size(69, 30);
            this.SPACE.TabIndex = 14;
            this.SPACE.Text = "Space";
            this.SPACE.UseVisualStyleBackColor = true;
            this.SPACE.Click += new System.EventHandler(this.SPACE_Click);
            // 
            // BACKSPACE
            // 
            this.BACKSPACE.Location = new System.Drawing.Point(347, 46);
            this.BACKSPACE.Name = "BACKSPACE";
            this.BACKSPACE.Size = new System.Drawing.Size(69, 30);
            this.BACKSPACE.TabIndex = 13;
            this.BACKSPACE.Text = "Backspace";
            this.BACKSPACE.UseVisualStyleBackColor = true;
            this.BACKSPACE.Click += new System.EventHandler(this.BACKSPACE_Click);
            // 
            // Delete
            // 
            this.Delete.Location = new System.Drawing.Point(422, 11);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(69, 30);
            this.Delete.TabIndex = 12;
            this.Delete.Text = "DEL";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // Insert
            // 
            this.Insert.Location = new System.Drawing.Point(347, 11);
            this.Insert.Name = "Insert";
            this.Insert.Size = new System.Drawing.Size(69, 30);
            this.Insert.TabIndex = 11;
            this.Insert.Text = "INS";
            this.Insert.UseVisualStyleBackColor = true;
            this.Insert.Click += new System.EventHandler(this.Insert_Click);
            // 
            // ENGLISH
            // 
            this.ENGLISH.Location = new System.Drawing.Point(497, 66);
            this.ENGLISH.Name = "ENGLISH";
            this.ENGLISH.Size = new System.Drawing.Size(44, 45);
            this.ENGLISH.TabIndex = 10;
            this.ENGLISH.Text = "EN";
            this.ENGLISH.UseVisualStyleBackColor = true;
            // 
            // CHINESE
            // 
            this.CHINESE.Location = new System.Drawing.Point(497, 11);
            this.CHINESE.Name = "CHINESE";
            this.CHINESE.Size = new System.Drawing.Size(44, 45);
            this.CHINESE.TabIndex = 9;
            this.CHINESE.Text = "CH";
            this.CHINESE.UseVisualStyleBackColor = true;
            this.CHINESE.Click += new System.EventHandler(this.CHINESE_Click);
            // 
            // InkPictureEn
            // 
            this.InkPictureEn.BackColor = System.Drawing.SystemColors.HighlightText;
            this.InkPictureEn.BackgroundImage = global::Pen_Pad.Properties.Resources.EN;
            this.InkPictureEn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.InkPictureEn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.InkPictureEn.EraserMode = Microsoft.Ink.InkOverlayEraserMode.PointErase;
            this.InkPictureEn.Location = new System.Drawing.Point(12, 12);
            this.InkPictureEn.MarginX = -2147483648;
            this.InkPictureEn.MarginY = -2147483648;
            this.InkPictureEn.Name = "InkPictureEn";
            this.InkPictureEn.Size = new System.Drawing.Size(329, 100);
            this.InkPictureEn.TabIndex = 17;
            this.InkPictureEn.WaitOnLoad = true;
            this.InkPictureEn.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.InkPictureEn_Stroke);
            this.InkPictureEn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InkPictureEn_MouseDown);
            // 
            // PenPadEn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 123);
            this.Controls.Add(this.InkPictureEn);
            this.Controls.Add(this.TAB);
            this.Controls.Add(this.ENTER);
            this.Controls.Add(this.SPACE);
            this.Controls.Add(this.BACKSPACE);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.Insert);
            this.Controls.Add(this.ENGLISH);
            this.Controls.Add(this.CHINESE);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PenPadEn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pen Panel";
            this.Load += new System.EventHandler(this.PenPadEn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.InkPictureEn)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button TAB;
        private System.Windows.Forms.Button ENTER;
        private System.Windows.Forms.Button SPACE;
        private System.Windows.Forms.Button BACKSPACE;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button Insert;
        private System.Windows.Forms.Button ENGLISH;
        private System.Windows.Forms.Button CHINESE;
        private Microsoft.Ink.InkPicture InkPictureEn;
    }
}
