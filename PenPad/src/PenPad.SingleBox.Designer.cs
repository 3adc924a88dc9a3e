namespace Pen_Pad
{
    partial class PenPad
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                mutex.Close();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenPad));
            this.components = new System.ComponentModel.Container();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTipNoti = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.inkPicture = new Microsoft.Ink.InkPicture();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.timerText = new System.Windows.Forms.TextBox();
            this.timerRec = new System.Windows.Forms.Timer(this.components);
            this.buttonInsertTab = new System.Windows.Forms.Button();
            this.buttonBlank = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inkPicture)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.ForeColor = System.Drawing.Color.Red;
            this.buttonClear.Name = "buttonClear";
            this.toolTipNoti.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ForeColor = System.Drawing.Color.Blue;
            this.buttonOK.Name = "buttonOK";
            this.toolTipNoti.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ForeColor = System.Drawing.Color.Blue;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTipNoti.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // toolTipNoti
            // 
            this.toolTipNoti.IsBalloon = true;
            this.toolTipNoti.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTipNoti_Popup);
            // 
            // splitContainer1
            // 
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(251)))), ((int)(((byte)(225)))));
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::Pen_Pad.Resource1.penpad_button_2008;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::Pen_Pad.Resource1.penpad_penbag_2008;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // inkPicture
            // 
            resources.ApplyResources(this.inkPicture, "inkPicture");
            this.inkPicture.BackColor = System.Drawing.Color.White;
            this.inkPicture.BackColorUseAlpha = true;
            this.inkPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.inkPicture.BackMargin = new System.Drawing.Size(0, 0);
            this.inkPicture.ForeColorUseAlpha = true;
            this.inkPicture.Name = "inkPicture";
            this.inkPicture.TabStop = false;
            this.inkPicture.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.inkPicture_Stroke);
            this.inkPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.inkPicture_MouseDown);
            this.inkPicture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.inkPicture_MouseMove);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.timerText);
            this.panel2.Controls.Add(this.buttonInsertTab);
            this.panel2.Controls.Add(this.buttonBlank);
            this.panel2.Controls.Add(this.inkPicture);
            this.panel2.Controls.Add(this.buttonClear);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // timerText
            // 
            resources.ApplyResources(this.timerText, "timerText");
            this.timerText.Name = "timerText";
            // 
            // timerRec
            // 
            this.timerRec.Tick += new System.EventHandler(this.timerRec_Tick);
            // 
            // buttonInsertTab
            // 
            resources.ApplyResources(this.buttonInsertTab, "buttonInsertTab");
            this.buttonInsertTab.ForeColor = System.Drawing.Color.Red;
            this.buttonInsertTab.Name = "buttonInsertTab";
            this.buttonInsertTab.UseVisualStyleBackColor = true;
            this.buttonInsertTab.Click += new System.EventHandler(this.buttonInsertTab_Click);
            // 
            // buttonBlank
            // 
            resources.ApplyResources(this.buttonBlank, "buttonBlank");
            this.buttonBlank.ForeColor = System.Drawing.Color.DarkOrange;
            this.buttonBlank.Name = "buttonBlank";
            this.buttonBlank.UseVisualStyleBackColor = true;
            this.buttonBlank.Click += new System.EventHandler(this.buttonBlank_Click);
            // 
            // PenPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PenPad";
            this.Load += new System.EventHandler(this.PenPad_Load);
            this.VisibleChanged += new System.EventHandler(this.PenPad_VisibleChanged);
            this.ImeModeChanged += new System.EventHandler(this.PenPad_ImeModeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PenPad_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inkPicture)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private Microsoft.Ink.InkPicture inkPicture;
        private System.Windows.Forms.ToolTip toolTipNoti;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button buttonInsertTab;
        private System.Windows.Forms.Button buttonBlank;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox timerText;
        private System.Windows.Forms.Timer timerRec;
    }
}
