namespace WELDEFEN.App.RailInspect
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Abeo.Controls.FlatPanel flatPanel1;
        private Abeo.Controls.FlatPanel flatPanel2;
        private Abeo.Controls.FlatPanel flatPanel3;
        private Abeo.Controls.FlatProgressBar vidProgress;
        private Abeo.Controls.FlatLabel lbVideo;
        private Abeo.Controls.AdvancedImageView imgView;
        private LotusAPI.Controls.LogView logView1;
        private Abeo.Controls.Roundable.RoundButton btNew;
        private Abeo.Controls.Roundable.RoundButton btOpen;
        private Abeo.Controls.Roundable.RoundButton btSave;
        private Abeo.Controls.Roundable.RoundButton btSettings;
        private Abeo.Controls.Roundable.RoundButton btFirstVideo;
        private Abeo.Controls.Roundable.RoundButton btPrevVideo;
        private Abeo.Controls.Roundable.RoundButton btNextFrame;
        private Abeo.Controls.Roundable.RoundButton btNextVideo;
        private Abeo.Controls.Roundable.RoundButton btLastVideo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            this.flatPanel2 = new Abeo.Controls.FlatPanel();
            this.flatPanel3 = new Abeo.Controls.FlatPanel();
            this.vidProgress = new Abeo.Controls.FlatProgressBar();
            this.lbVideo = new Abeo.Controls.FlatLabel();
            this.imgView = new Abeo.Controls.AdvancedImageView();
            this.logView1 = new LotusAPI.Controls.LogView();
            this.btNew = new Abeo.Controls.Roundable.RoundButton();
            this.btOpen = new Abeo.Controls.Roundable.RoundButton();
            this.btSave = new Abeo.Controls.Roundable.RoundButton();
            this.btSettings = new Abeo.Controls.Roundable.RoundButton();
            this.btFirstVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btPrevVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btNextFrame = new Abeo.Controls.Roundable.RoundButton();
            this.btNextVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btLastVideo = new Abeo.Controls.Roundable.RoundButton();
            this.flatPanel1.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.flatPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.btSettings);
            this.flatPanel1.Controls.Add(this.btSave);
            this.flatPanel1.Controls.Add(this.btOpen);
            this.flatPanel1.Controls.Add(this.btNew);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(1294, 35);
            this.flatPanel1.TabIndex = 0;
            // 
            // btSettings
            // 
            this.btSettings.BackColor = System.Drawing.Color.Transparent;
            this.btSettings.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btSettings.ContentBackColor = System.Drawing.Color.Transparent;
            this.btSettings.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btSettings.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSettings.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSettings.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btSettings.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSettings.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSettings.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSettings.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSettings.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btSettings.Location = new System.Drawing.Point(0, 0);
            this.btSettings.Margin = new System.Windows.Forms.Padding(0);
            this.btSettings.Name = "btSettings";
            this.btSettings.Size = new System.Drawing.Size(35, 35);
            this.btSettings.TabIndex = 0;
            this.btSettings.Text = "⚙";
            this.btSettings.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSettings.Click += new System.EventHandler(this.btSettings_Click);
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.Transparent;
            this.btSave.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btSave.ContentBackColor = System.Drawing.Color.Transparent;
            this.btSave.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btSave.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSave.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSave.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btSave.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSave.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btSave.Location = new System.Drawing.Point(35, 0);
            this.btSave.Margin = new System.Windows.Forms.Padding(0);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(35, 35);
            this.btSave.TabIndex = 1;
            this.btSave.Text = "💾";
            this.btSave.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btOpen
            // 
            this.btOpen.BackColor = System.Drawing.Color.Transparent;
            this.btOpen.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btOpen.ContentBackColor = System.Drawing.Color.Transparent;
            this.btOpen.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btOpen.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btOpen.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btOpen.Dock = System.Windows.Forms.DockStyle.Left;
            this.btOpen.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btOpen.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btOpen.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btOpen.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btOpen.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btOpen.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btOpen.Location = new System.Drawing.Point(70, 0);
            this.btOpen.Margin = new System.Windows.Forms.Padding(0);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(35, 35);
            this.btOpen.TabIndex = 2;
            this.btOpen.Text = "📂";
            this.btOpen.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // btNew
            // 
            this.btNew.BackColor = System.Drawing.Color.Transparent;
            this.btNew.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btNew.ContentBackColor = System.Drawing.Color.Transparent;
            this.btNew.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btNew.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btNew.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNew.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btNew.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNew.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btNew.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNew.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNew.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btNew.Location = new System.Drawing.Point(105, 0);
            this.btNew.Margin = new System.Windows.Forms.Padding(0);
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(35, 35);
            this.btNew.TabIndex = 3;
            this.btNew.Text = "📄";
            this.btNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // flatPanel2
            // 
            this.flatPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel2.Controls.Add(this.imgView);
            this.flatPanel2.Controls.Add(this.vidProgress);
            this.flatPanel2.Controls.Add(this.flatPanel3);
            this.flatPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatPanel2.Name = "flatPanel2";
            this.flatPanel2.TabIndex = 1;
            // 
            // imgView
            // 
            this.imgView.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.imgView.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.imgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgView.EnableZoomPan = false;
            this.imgView.Name = "imgView";
            this.imgView.TabIndex = 0;
            // 
            // vidProgress
            // 
            this.vidProgress.BackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.vidProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vidProgress.EnableManualMouse = true;
            this.vidProgress.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.vidProgress.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vidProgress.Name = "vidProgress";
            this.vidProgress.Size = new System.Drawing.Size(1294, 12);
            this.vidProgress.TabIndex = 1;
            this.vidProgress.ValueChangedEvent += new Abeo.Controls.FlatProgressBar.ValueChangedEventHandler(this.vidProgress_ValueChangedEvent);
            // 
            // flatPanel3
            // 
            this.flatPanel3.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel3.Controls.Add(this.lbVideo);
            this.flatPanel3.Controls.Add(this.btLastVideo);
            this.flatPanel3.Controls.Add(this.btNextVideo);
            this.flatPanel3.Controls.Add(this.btNextFrame);
            this.flatPanel3.Controls.Add(this.btPrevVideo);
            this.flatPanel3.Controls.Add(this.btFirstVideo);
            this.flatPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flatPanel3.Name = "flatPanel3";
            this.flatPanel3.Size = new System.Drawing.Size(1294, 35);
            this.flatPanel3.TabIndex = 2;
            // 
            // btLastVideo
            // 
            this.btLastVideo.BackColor = System.Drawing.Color.Transparent;
            this.btLastVideo.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btLastVideo.ContentBackColor = System.Drawing.Color.Transparent;
            this.btLastVideo.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btLastVideo.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLastVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btLastVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLastVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btLastVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLastVideo.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLastVideo.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLastVideo.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLastVideo.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btLastVideo.Location = new System.Drawing.Point(0, 0);
            this.btLastVideo.Margin = new System.Windows.Forms.Padding(0);
            this.btLastVideo.Name = "btLastVideo";
            this.btLastVideo.Size = new System.Drawing.Size(35, 35);
            this.btLastVideo.TabIndex = 0;
            this.btLastVideo.Text = "⏭";
            this.btLastVideo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btLastVideo.Click += new System.EventHandler(this.btLastVideo_Click);
            // 
            // btNextVideo
            // 
            this.btNextVideo.BackColor = System.Drawing.Color.Transparent;
            this.btNextVideo.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btNextVideo.ContentBackColor = System.Drawing.Color.Transparent;
            this.btNextVideo.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btNextVideo.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btNextVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNextVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNextVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btNextVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextVideo.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btNextVideo.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextVideo.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextVideo.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btNextVideo.Location = new System.Drawing.Point(35, 0);
            this.btNextVideo.Margin = new System.Windows.Forms.Padding(0);
            this.btNextVideo.Name = "btNextVideo";
            this.btNextVideo.Size = new System.Drawing.Size(35, 35);
            this.btNextVideo.TabIndex = 1;
            this.btNextVideo.Text = "⏩";
            this.btNextVideo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btNextVideo.Click += new System.EventHandler(this.btNextVideo_Click);
            // 
            // btNextFrame
            // 
            this.btNextFrame.BackColor = System.Drawing.Color.Transparent;
            this.btNextFrame.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btNextFrame.ContentBackColor = System.Drawing.Color.Transparent;
            this.btNextFrame.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btNextFrame.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btNextFrame.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNextFrame.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNextFrame.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btNextFrame.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextFrame.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btNextFrame.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextFrame.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextFrame.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btNextFrame.Location = new System.Drawing.Point(70, 0);
            this.btNextFrame.Margin = new System.Windows.Forms.Padding(0);
            this.btNextFrame.Name = "btNextFrame";
            this.btNextFrame.Size = new System.Drawing.Size(35, 35);
            this.btNextFrame.TabIndex = 2;
            this.btNextFrame.Text = "▶";
            this.btNextFrame.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btNextFrame.Click += new System.EventHandler(this.btNextFrame_Click);
            // 
            // btPrevVideo
            // 
            this.btPrevVideo.BackColor = System.Drawing.Color.Transparent;
            this.btPrevVideo.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btPrevVideo.ContentBackColor = System.Drawing.Color.Transparent;
            this.btPrevVideo.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btPrevVideo.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btPrevVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btPrevVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btPrevVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btPrevVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btPrevVideo.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btPrevVideo.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btPrevVideo.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btPrevVideo.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btPrevVideo.Location = new System.Drawing.Point(105, 0);
            this.btPrevVideo.Margin = new System.Windows.Forms.Padding(0);
            this.btPrevVideo.Name = "btPrevVideo";
            this.btPrevVideo.Size = new System.Drawing.Size(35, 35);
            this.btPrevVideo.TabIndex = 3;
            this.btPrevVideo.Text = "⏪";
            this.btPrevVideo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btPrevVideo.Click += new System.EventHandler(this.btPrevVideo_Click);
            // 
            // btFirstVideo
            // 
            this.btFirstVideo.BackColor = System.Drawing.Color.Transparent;
            this.btFirstVideo.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btFirstVideo.ContentBackColor = System.Drawing.Color.Transparent;
            this.btFirstVideo.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btFirstVideo.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btFirstVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btFirstVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btFirstVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btFirstVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btFirstVideo.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btFirstVideo.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btFirstVideo.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btFirstVideo.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btFirstVideo.Location = new System.Drawing.Point(140, 0);
            this.btFirstVideo.Margin = new System.Windows.Forms.Padding(0);
            this.btFirstVideo.Name = "btFirstVideo";
            this.btFirstVideo.Size = new System.Drawing.Size(35, 35);
            this.btFirstVideo.TabIndex = 4;
            this.btFirstVideo.Text = "⏮";
            this.btFirstVideo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btFirstVideo.Click += new System.EventHandler(this.btFirstVideo_Click);
            // 
            // lbVideo
            // 
            this.lbVideo.BackColor = System.Drawing.Color.Transparent;
            this.lbVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbVideo.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbVideo.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbVideo.Name = "lbVideo";
            this.lbVideo.TabIndex = 5;
            this.lbVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // logView1
            // 
            this.logView1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.logView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logView1.ColorDateTime = System.Drawing.Color.FromArgb(85, 110, 118);
            this.logView1.ColorDebug = System.Drawing.Color.FromArgb(98, 123, 131);
            this.logView1.ColorError = System.Drawing.Color.FromArgb(229, 59, 39);
            this.logView1.ColorInfo = System.Drawing.Color.FromArgb(0, 142, 212);
            this.logView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.logView1.Font = new System.Drawing.Font("Consolas", 9F);
            this.logView1.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.logView1.Name = "logView1";
            this.logView1.ReadOnly = true;
            this.logView1.ShowDateTime = false;
            this.logView1.Size = new System.Drawing.Size(1294, 200);
            this.logView1.TabIndex = 3;
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.ClientSize = new System.Drawing.Size(1294, 860);
            this.Controls.Add(this.flatPanel2);
            this.Controls.Add(this.flatPanel1);
            this.Controls.Add(this.logView1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Name = "FormMain";
            this.Text = "Rail inspection v2.0";
            this.flatPanel1.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.flatPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
