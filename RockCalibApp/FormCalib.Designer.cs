namespace RailInspectionCalib
{
    partial class FormCalib
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Abeo.Controls.FlatPanel flatPanel1;
        private Abeo.Controls.FlatProgressBar vidProgress;
        private Abeo.Controls.FlatPanel flatPanel2;
        private LotusAPI.Controls.LogView logView1;
        private Abeo.Controls.FlatListBox lbSamples;
        private Abeo.Controls.Roundable.RoundButton btLoad;
        private Abeo.Controls.Roundable.RoundButton btSave;
        private Abeo.Controls.Roundable.RoundButton btDetector;
        private Abeo.Controls.Roundable.RoundButton btLaserDetector;
        private Abeo.Controls.FlatPanel flatPanel3;
        private Abeo.Controls.FlatPanel flatPanel4;
        private Abeo.Controls.FlatButton flatButton3;
        private Abeo.Controls.FlatButton flatButton2;
        private Abeo.Controls.FlatButton flatButton1;
        private Abeo.Controls.FlatCheckBox ckbLaserCalib;
        private Abeo.Controls.Roundable.RoundButton btCalib;
        private Abeo.Controls.Roundable.RoundButton ckbUndistort;
        private Abeo.Controls.Roundable.RoundImageView imgview;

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
            this.ckbUndistort = new Abeo.Controls.Roundable.RoundButton();
            this.btCalib = new Abeo.Controls.Roundable.RoundButton();
            this.ckbLaserCalib = new Abeo.Controls.FlatCheckBox();
            this.btLaserDetector = new Abeo.Controls.Roundable.RoundButton();
            this.btDetector = new Abeo.Controls.Roundable.RoundButton();
            this.btSave = new Abeo.Controls.Roundable.RoundButton();
            this.btLoad = new Abeo.Controls.Roundable.RoundButton();
            this.vidProgress = new Abeo.Controls.FlatProgressBar();
            this.flatPanel2 = new Abeo.Controls.FlatPanel();
            this.imgview = new Abeo.Controls.Roundable.RoundImageView();
            this.logView1 = new LotusAPI.Controls.LogView();
            this.lbSamples = new Abeo.Controls.FlatListBox();
            this.flatPanel3 = new Abeo.Controls.FlatPanel();
            this.flatPanel4 = new Abeo.Controls.FlatPanel();
            this.flatButton1 = new Abeo.Controls.FlatButton();
            this.flatButton2 = new Abeo.Controls.FlatButton();
            this.flatButton3 = new Abeo.Controls.FlatButton();
            this.flatPanel1.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.flatPanel3.SuspendLayout();
            this.flatPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.ckbUndistort);
            this.flatPanel1.Controls.Add(this.btCalib);
            this.flatPanel1.Controls.Add(this.ckbLaserCalib);
            this.flatPanel1.Controls.Add(this.btLaserDetector);
            this.flatPanel1.Controls.Add(this.btDetector);
            this.flatPanel1.Controls.Add(this.btSave);
            this.flatPanel1.Controls.Add(this.btLoad);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel1.Location = new System.Drawing.Point(0, 0);
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(1294, 35);
            this.flatPanel1.TabIndex = 0;
            // 
            // ckbUndistort
            // 
            this.ckbUndistort.BackColor = System.Drawing.Color.Transparent;
            this.ckbUndistort.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.ckbUndistort.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.ckbUndistort.BorderRadius = 0;
            this.ckbUndistort.BorderThickness = 0;
            this.ckbUndistort.Checked = false;
            this.ckbUndistort.CheckEnable = true;
            this.ckbUndistort.ContentBackColor = System.Drawing.Color.Transparent;
            this.ckbUndistort.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.ckbUndistort.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.ckbUndistort.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.ckbUndistort.ControlToBringToFront = null;
            this.ckbUndistort.DebugMode = false;
            this.ckbUndistort.Dock = System.Windows.Forms.DockStyle.Right;
            this.ckbUndistort.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ckbUndistort.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.ckbUndistort.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.ckbUndistort.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.ckbUndistort.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.ckbUndistort.Icon = null;
            this.ckbUndistort.IconPortion = 0.3F;
            this.ckbUndistort.IconSize = 24;
            this.ckbUndistort.IconVisible = false;
            this.ckbUndistort.Image = null;
            this.ckbUndistort.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.ckbUndistort.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.ckbUndistort.IsExclusive = false;
            this.ckbUndistort.Location = new System.Drawing.Point(1200, 0);
            this.ckbUndistort.Margin = new System.Windows.Forms.Padding(0);
            this.ckbUndistort.Name = "ckbUndistort";
            this.ckbUndistort.Size = new System.Drawing.Size(94, 35);
            this.ckbUndistort.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.ckbUndistort.TabIndex = 6;
            this.ckbUndistort.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.ckbUndistort.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.ckbUndistort.TagOffset = 5;
            this.ckbUndistort.TagVisible = false;
            this.ckbUndistort.TagWidth = 5;
            this.ckbUndistort.Text = "Undistort";
            this.ckbUndistort.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckbUndistort.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ckbUndistort.Click += new System.EventHandler(this.ckbUndistort_Click);
            // 
            // btCalib
            // 
            this.btCalib.BackColor = System.Drawing.Color.Transparent;
            this.btCalib.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btCalib.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btCalib.BorderRadius = 0;
            this.btCalib.BorderThickness = 0;
            this.btCalib.Checked = false;
            this.btCalib.CheckEnable = false;
            this.btCalib.ContentBackColor = System.Drawing.Color.Transparent;
            this.btCalib.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btCalib.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btCalib.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btCalib.ControlToBringToFront = null;
            this.btCalib.DebugMode = false;
            this.btCalib.Dock = System.Windows.Forms.DockStyle.Left;
            this.btCalib.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btCalib.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btCalib.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btCalib.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btCalib.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btCalib.Icon = null;
            this.btCalib.IconPortion = 0.3F;
            this.btCalib.IconSize = 24;
            this.btCalib.IconVisible = false;
            this.btCalib.Image = null;
            this.btCalib.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btCalib.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btCalib.IsExclusive = false;
            this.btCalib.Location = new System.Drawing.Point(260, 0);
            this.btCalib.Margin = new System.Windows.Forms.Padding(0);
            this.btCalib.Name = "btCalib";
            this.btCalib.Size = new System.Drawing.Size(35, 35);
            this.btCalib.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btCalib.TabIndex = 5;
            this.btCalib.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btCalib.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.btCalib.TagOffset = 5;
            this.btCalib.TagVisible = false;
            this.btCalib.TagWidth = 5;
            this.btCalib.Text = "📐";
            this.btCalib.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCalib.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btCalib.Click += new System.EventHandler(this.btCalib_Click);
            // 
            // ckbLaserCalib
            // 
            this.ckbLaserCalib.BackColor = System.Drawing.Color.Transparent;
            this.ckbLaserCalib.Checked = false;
            this.ckbLaserCalib.ColorOFF = System.Drawing.Color.FromArgb(0, 54, 66);
            this.ckbLaserCalib.ColorON = System.Drawing.Color.FromArgb(134, 150, 0);
            this.ckbLaserCalib.ColorSwitch = System.Drawing.Color.FromArgb(239, 231, 212);
            this.ckbLaserCalib.ColorSwitchText = System.Drawing.Color.FromArgb(239, 231, 212);
            this.ckbLaserCalib.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckbLaserCalib.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ckbLaserCalib.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.ckbLaserCalib.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.ckbLaserCalib.Location = new System.Drawing.Point(140, 0);
            this.ckbLaserCalib.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ckbLaserCalib.Name = "ckbLaserCalib";
            this.ckbLaserCalib.Size = new System.Drawing.Size(120, 35);
            this.ckbLaserCalib.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.ckbLaserCalib.SwitchHeight = 16;
            this.ckbLaserCalib.TabIndex = 4;
            this.ckbLaserCalib.Text = "Laser calib";
            this.ckbLaserCalib.CheckedChangedEvent += new Abeo.Controls.FlatCheckBox.CheckedChanagedEventHandler(this.ckbLaserCalib_CheckedChangedEvent);
            // 
            // btLaserDetector
            // 
            this.btLaserDetector.BackColor = System.Drawing.Color.Transparent;
            this.btLaserDetector.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btLaserDetector.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btLaserDetector.BorderRadius = 0;
            this.btLaserDetector.BorderThickness = 0;
            this.btLaserDetector.Checked = false;
            this.btLaserDetector.CheckEnable = false;
            this.btLaserDetector.ContentBackColor = System.Drawing.Color.Transparent;
            this.btLaserDetector.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btLaserDetector.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLaserDetector.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btLaserDetector.ControlToBringToFront = null;
            this.btLaserDetector.DebugMode = false;
            this.btLaserDetector.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLaserDetector.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btLaserDetector.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLaserDetector.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLaserDetector.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLaserDetector.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLaserDetector.Icon = null;
            this.btLaserDetector.IconPortion = 0.3F;
            this.btLaserDetector.IconSize = 24;
            this.btLaserDetector.IconVisible = false;
            this.btLaserDetector.Image = null;
            this.btLaserDetector.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btLaserDetector.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btLaserDetector.IsExclusive = false;
            this.btLaserDetector.Location = new System.Drawing.Point(105, 0);
            this.btLaserDetector.Margin = new System.Windows.Forms.Padding(0);
            this.btLaserDetector.Name = "btLaserDetector";
            this.btLaserDetector.Size = new System.Drawing.Size(35, 35);
            this.btLaserDetector.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btLaserDetector.TabIndex = 3;
            this.btLaserDetector.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btLaserDetector.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.btLaserDetector.TagOffset = 5;
            this.btLaserDetector.TagVisible = false;
            this.btLaserDetector.TagWidth = 5;
            this.btLaserDetector.Text = "[|]";
            this.btLaserDetector.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btLaserDetector.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btLaserDetector.Click += new System.EventHandler(this.btLaserDetector_Click);
            // 
            // btDetector
            // 
            this.btDetector.BackColor = System.Drawing.Color.Transparent;
            this.btDetector.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btDetector.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btDetector.BorderRadius = 0;
            this.btDetector.BorderThickness = 0;
            this.btDetector.Checked = false;
            this.btDetector.CheckEnable = false;
            this.btDetector.ContentBackColor = System.Drawing.Color.Transparent;
            this.btDetector.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btDetector.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btDetector.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btDetector.ControlToBringToFront = null;
            this.btDetector.DebugMode = false;
            this.btDetector.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDetector.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.btDetector.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btDetector.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btDetector.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btDetector.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btDetector.Icon = null;
            this.btDetector.IconPortion = 0.3F;
            this.btDetector.IconSize = 24;
            this.btDetector.IconVisible = false;
            this.btDetector.Image = null;
            this.btDetector.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btDetector.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btDetector.IsExclusive = false;
            this.btDetector.Location = new System.Drawing.Point(70, 0);
            this.btDetector.Margin = new System.Windows.Forms.Padding(0);
            this.btDetector.Name = "btDetector";
            this.btDetector.Size = new System.Drawing.Size(35, 35);
            this.btDetector.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btDetector.TabIndex = 2;
            this.btDetector.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btDetector.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.btDetector.TagOffset = 5;
            this.btDetector.TagVisible = false;
            this.btDetector.TagWidth = 5;
            this.btDetector.Text = "▦";
            this.btDetector.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btDetector.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDetector.Click += new System.EventHandler(this.btDetector_Click);
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.Transparent;
            this.btSave.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btSave.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btSave.BorderRadius = 0;
            this.btSave.BorderThickness = 0;
            this.btSave.Checked = false;
            this.btSave.CheckEnable = false;
            this.btSave.ContentBackColor = System.Drawing.Color.Transparent;
            this.btSave.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btSave.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSave.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btSave.ControlToBringToFront = null;
            this.btSave.DebugMode = false;
            this.btSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSave.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btSave.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSave.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.Icon = null;
            this.btSave.IconPortion = 0.3F;
            this.btSave.IconSize = 24;
            this.btSave.IconVisible = false;
            this.btSave.Image = null;
            this.btSave.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btSave.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btSave.IsExclusive = false;
            this.btSave.Location = new System.Drawing.Point(35, 0);
            this.btSave.Margin = new System.Windows.Forms.Padding(0);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(35, 35);
            this.btSave.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btSave.TabIndex = 1;
            this.btSave.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btSave.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.btSave.TagOffset = 5;
            this.btSave.TagVisible = false;
            this.btSave.TagWidth = 5;
            this.btSave.Text = "💾";
            this.btSave.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSave.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btLoad
            // 
            this.btLoad.BackColor = System.Drawing.Color.Transparent;
            this.btLoad.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btLoad.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.btLoad.BorderRadius = 0;
            this.btLoad.BorderThickness = 0;
            this.btLoad.Checked = false;
            this.btLoad.CheckEnable = false;
            this.btLoad.ContentBackColor = System.Drawing.Color.Transparent;
            this.btLoad.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btLoad.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLoad.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btLoad.ControlToBringToFront = null;
            this.btLoad.DebugMode = false;
            this.btLoad.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLoad.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btLoad.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLoad.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLoad.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLoad.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLoad.Icon = null;
            this.btLoad.IconPortion = 0.3F;
            this.btLoad.IconSize = 24;
            this.btLoad.IconVisible = false;
            this.btLoad.Image = null;
            this.btLoad.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Normal;
            this.btLoad.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btLoad.IsExclusive = false;
            this.btLoad.Location = new System.Drawing.Point(0, 0);
            this.btLoad.Margin = new System.Windows.Forms.Padding(0);
            this.btLoad.Name = "btLoad";
            this.btLoad.Size = new System.Drawing.Size(35, 35);
            this.btLoad.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btLoad.TabIndex = 0;
            this.btLoad.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btLoad.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.btLoad.TagOffset = 5;
            this.btLoad.TagVisible = false;
            this.btLoad.TagWidth = 5;
            this.btLoad.Text = "📁";
            this.btLoad.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btLoad.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
            // 
            // vidProgress
            // 
            this.vidProgress.BackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.vidProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vidProgress.EnableManualMouse = true;
            this.vidProgress.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.vidProgress.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.vidProgress.Location = new System.Drawing.Point(0, 543);
            this.vidProgress.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vidProgress.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vidProgress.Name = "vidProgress";
            this.vidProgress.Size = new System.Drawing.Size(1044, 12);
            this.vidProgress.TabIndex = 2;
            this.vidProgress.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.vidProgress.ValueChangedEvent += new Abeo.Controls.FlatProgressBar.ValueChangedEventHandler(this.vidProgress_ValueChangedEvent);
            // 
            // flatPanel2
            // 
            this.flatPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel2.Controls.Add(this.imgview);
            this.flatPanel2.Controls.Add(this.vidProgress);
            this.flatPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatPanel2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel2.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel2.Location = new System.Drawing.Point(250, 35);
            this.flatPanel2.Name = "flatPanel2";
            this.flatPanel2.Size = new System.Drawing.Size(1044, 555);
            this.flatPanel2.TabIndex = 3;
            // 
            // imgview
            // 
            this.imgview.BackColor = System.Drawing.Color.Transparent;
            this.imgview.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.imgview.BorderCorners = Abeo.Controls.Roundable.Corners.None;
            this.imgview.BorderRadius = 0;
            this.imgview.BorderThickness = 0;
            this.imgview.ContentBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.imgview.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.imgview.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.imgview.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.imgview.DebugMode = false;
            this.imgview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgview.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.imgview.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.imgview.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.imgview.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.imgview.Icon = null;
            this.imgview.IconPortion = 0.3F;
            this.imgview.IconSize = 24;
            this.imgview.IconVisible = false;
            this.imgview.Image = null;
            this.imgview.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Original;
            this.imgview.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.imgview.Location = new System.Drawing.Point(0, 0);
            this.imgview.Margin = new System.Windows.Forms.Padding(0);
            this.imgview.MouseMoveEventPeriod = 100;
            this.imgview.Name = "imgview";
            this.imgview.Size = new System.Drawing.Size(1044, 543);
            this.imgview.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.imgview.TabIndex = 4;
            this.imgview.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.imgview.TagLocation = Abeo.Controls.Roundable.TagLocation.Up;
            this.imgview.TagOffset = 5;
            this.imgview.TagVisible = false;
            this.imgview.TagWidth = 5;
            this.imgview.Text = null;
            this.imgview.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.imgview.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.imgview.KeyDown += new Abeo.Controls.Roundable.RoundImageView.KeyEventHandler(this.imgview_KeyDown);
            // 
            // logView1
            // 
            this.logView1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.logView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logView1.ColorDateTime = System.Drawing.Color.FromArgb(85, 110, 118);
            this.logView1.ColorDebug = System.Drawing.Color.FromArgb(98, 123, 131);
            this.logView1.ColorError = System.Drawing.Color.FromArgb(229, 59, 39);
            this.logView1.ColorFatal = System.Drawing.Color.FromArgb(218, 66, 129);
            this.logView1.ColorInfo = System.Drawing.Color.FromArgb(0, 142, 212);
            this.logView1.ColorNormal = System.Drawing.Color.FromArgb(239, 231, 212);
            this.logView1.ColorTrace = System.Drawing.Color.FromArgb(98, 123, 131);
            this.logView1.ColorWarning = System.Drawing.Color.FromArgb(186, 135, 0);
            this.logView1.DateTimeFormat = LotusAPI.Controls.LogDateTimeFormat.DateAndTime;
            this.logView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.logView1.Font = new System.Drawing.Font("Consolas", 9F);
            this.logView1.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.logView1.LineBuffer = 1000;
            this.logView1.Location = new System.Drawing.Point(0, 590);
            this.logView1.Name = "logView1";
            this.logView1.ReadOnly = true;
            this.logView1.ShowDateTime = false;
            this.logView1.Size = new System.Drawing.Size(1294, 270);
            this.logView1.TabIndex = 3;
            this.logView1.Text = "";
            this.logView1.UpdateInterval = 100;
            // 
            // lbSamples
            // 
            this.lbSamples.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbSamples.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbSamples.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSamples.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbSamples.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbSamples.FormattingEnabled = true;
            this.lbSamples.IntegralHeight = false;
            this.lbSamples.ItemHeight = 21;
            this.lbSamples.Location = new System.Drawing.Point(0, 32);
            this.lbSamples.Name = "lbSamples";
            this.lbSamples.Size = new System.Drawing.Size(250, 523);
            this.lbSamples.TabIndex = 0;
            this.lbSamples.SelectedIndexChanged += new System.EventHandler(this.lbSamples_SelectedIndexChanged);
            // 
            // flatPanel3
            // 
            this.flatPanel3.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel3.Controls.Add(this.lbSamples);
            this.flatPanel3.Controls.Add(this.flatPanel4);
            this.flatPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatPanel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel3.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel3.Location = new System.Drawing.Point(0, 35);
            this.flatPanel3.Name = "flatPanel3";
            this.flatPanel3.Size = new System.Drawing.Size(250, 555);
            this.flatPanel3.TabIndex = 4;
            // 
            // flatPanel4
            // 
            this.flatPanel4.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatPanel4.Controls.Add(this.flatButton1);
            this.flatPanel4.Controls.Add(this.flatButton2);
            this.flatPanel4.Controls.Add(this.flatButton3);
            this.flatPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel4.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel4.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel4.Location = new System.Drawing.Point(0, 0);
            this.flatPanel4.Name = "flatPanel4";
            this.flatPanel4.Size = new System.Drawing.Size(250, 32);
            this.flatPanel4.TabIndex = 1;
            // 
            // flatButton1
            // 
            this.flatButton1.BackColor = System.Drawing.Color.Transparent;
            this.flatButton1.BorderColor = System.Drawing.Color.Empty;
            this.flatButton1.BorderSize = 0;
            this.flatButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatButton1.FlatAppearance.BorderSize = 0;
            this.flatButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.flatButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatButton1.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.flatButton1.Location = new System.Drawing.Point(154, 0);
            this.flatButton1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flatButton1.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton1.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.Size = new System.Drawing.Size(32, 32);
            this.flatButton1.TabIndex = 0;
            this.flatButton1.Text = "➕";
            this.flatButton1.UseVisualStyleBackColor = false;
            this.flatButton1.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // flatButton2
            // 
            this.flatButton2.BackColor = System.Drawing.Color.Transparent;
            this.flatButton2.BorderColor = System.Drawing.Color.Empty;
            this.flatButton2.BorderSize = 0;
            this.flatButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatButton2.FlatAppearance.BorderSize = 0;
            this.flatButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.flatButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatButton2.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.flatButton2.Location = new System.Drawing.Point(186, 0);
            this.flatButton2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flatButton2.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton2.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.flatButton2.Name = "flatButton2";
            this.flatButton2.Size = new System.Drawing.Size(32, 32);
            this.flatButton2.TabIndex = 1;
            this.flatButton2.Text = "➖";
            this.flatButton2.UseVisualStyleBackColor = false;
            this.flatButton2.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // flatButton3
            // 
            this.flatButton3.BackColor = System.Drawing.Color.Transparent;
            this.flatButton3.BorderColor = System.Drawing.Color.Empty;
            this.flatButton3.BorderSize = 0;
            this.flatButton3.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatButton3.FlatAppearance.BorderSize = 0;
            this.flatButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.flatButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatButton3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatButton3.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.flatButton3.Location = new System.Drawing.Point(218, 0);
            this.flatButton3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.flatButton3.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatButton3.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.flatButton3.Name = "flatButton3";
            this.flatButton3.Size = new System.Drawing.Size(32, 32);
            this.flatButton3.TabIndex = 2;
            this.flatButton3.Text = "🗑";
            this.flatButton3.UseVisualStyleBackColor = false;
            this.flatButton3.Click += new System.EventHandler(this.btRemoveAll_Click);
            // 
            // FormCalib
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.ClientSize = new System.Drawing.Size(1294, 860);
            this.Controls.Add(this.flatPanel2);
            this.Controls.Add(this.flatPanel3);
            this.Controls.Add(this.flatPanel1);
            this.Controls.Add(this.logView1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormCalib";
            this.Text = "Rail inspection camera laser calibration";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCalib_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormCalib_KeyPress);
            this.flatPanel1.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.flatPanel3.ResumeLayout(false);
            this.flatPanel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
