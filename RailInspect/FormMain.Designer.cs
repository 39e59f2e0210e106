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
        private Abeo.Controls.FlatPanel flatPanelLeft;
        private Abeo.Controls.FlatProgressBar vidProgress;
        private Abeo.Controls.FlatLabel lbVideo;
        private Abeo.Controls.AdvancedImageView imgView;
        private Abeo.Controls.Roundable.RoundImageView imgFloor;
        private LotusAPI.Controls.LogView logView1;
        private Abeo.Controls.Roundable.RoundButton btNew;
        private Abeo.Controls.Roundable.RoundButton btOpen;
        private Abeo.Controls.Roundable.RoundButton btSave;
        private Abeo.Controls.Roundable.RoundButton btSettings;
        private Abeo.Controls.Roundable.RoundButton btReference;
        private Abeo.Controls.Roundable.RoundButton btInspect;
        private Abeo.Controls.Roundable.RoundButton btFirstVideo;
        private Abeo.Controls.Roundable.RoundButton btPrevVideo;
        private Abeo.Controls.Roundable.RoundButton btNextFrame;
        private Abeo.Controls.Roundable.RoundButton btNextVideo;
        private Abeo.Controls.Roundable.RoundButton btLastVideo;
        private Abeo.Controls.FlatButton btAddROI;
        private Abeo.Controls.FlatButton btRemoveROI;
        private Abeo.Controls.FlatButton btAddMeasure;
        private Abeo.Controls.FlatButton btRemoveMeasure;
        private Abeo.Controls.FlatButton btAddFloorSegment;
        private Abeo.Controls.FlatPanel flatPanelROI;
        private Abeo.Controls.FlatLabel lbROITitle;
        private Abeo.Controls.FlatPanel flatPanelMeasure;
        private Abeo.Controls.FlatLabel lbMeasureTitle;
        private Abeo.Controls.FlatPanel flatPanelError;
        private Abeo.Controls.FlatLabel lbErrorTitle;
        private Abeo.Controls.FlatPanel flatPanelFloor;
        private Abeo.Controls.FlatLabel lbFloorTitle;
        private Abeo.Controls.FlatListBox lbROI;
        private Abeo.Controls.FlatListBox lbMeasure;
        private Abeo.Controls.FlatListBox lbError;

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
            this.flatPanelLeft = new Abeo.Controls.FlatPanel();
            this.vidProgress = new Abeo.Controls.FlatProgressBar();
            this.lbVideo = new Abeo.Controls.FlatLabel();
            this.imgView = new Abeo.Controls.AdvancedImageView();
            this.imgFloor = new Abeo.Controls.Roundable.RoundImageView();
            this.logView1 = new LotusAPI.Controls.LogView();
            this.btNew = new Abeo.Controls.Roundable.RoundButton();
            this.btOpen = new Abeo.Controls.Roundable.RoundButton();
            this.btSave = new Abeo.Controls.Roundable.RoundButton();
            this.btSettings = new Abeo.Controls.Roundable.RoundButton();
            this.btReference = new Abeo.Controls.Roundable.RoundButton();
            this.btInspect = new Abeo.Controls.Roundable.RoundButton();
            this.btFirstVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btPrevVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btNextFrame = new Abeo.Controls.Roundable.RoundButton();
            this.btNextVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btLastVideo = new Abeo.Controls.Roundable.RoundButton();
            this.btAddROI = new Abeo.Controls.FlatButton();
            this.btRemoveROI = new Abeo.Controls.FlatButton();
            this.btAddMeasure = new Abeo.Controls.FlatButton();
            this.btRemoveMeasure = new Abeo.Controls.FlatButton();
            this.btAddFloorSegment = new Abeo.Controls.FlatButton();
            this.flatPanelROI = new Abeo.Controls.FlatPanel();
            this.lbROITitle = new Abeo.Controls.FlatLabel();
            this.flatPanelMeasure = new Abeo.Controls.FlatPanel();
            this.lbMeasureTitle = new Abeo.Controls.FlatLabel();
            this.flatPanelError = new Abeo.Controls.FlatPanel();
            this.lbErrorTitle = new Abeo.Controls.FlatLabel();
            this.flatPanelFloor = new Abeo.Controls.FlatPanel();
            this.lbFloorTitle = new Abeo.Controls.FlatLabel();
            this.lbROI = new Abeo.Controls.FlatListBox();
            this.lbMeasure = new Abeo.Controls.FlatListBox();
            this.lbError = new Abeo.Controls.FlatListBox();
            this.flatPanel1.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.flatPanel3.SuspendLayout();
            this.flatPanelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.btInspect);
            this.flatPanel1.Controls.Add(this.btReference);
            this.flatPanel1.Controls.Add(this.btSettings);
            this.flatPanel1.Controls.Add(this.btSave);
            this.flatPanel1.Controls.Add(this.btOpen);
            this.flatPanel1.Controls.Add(this.btNew);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(1294, 35);
            this.flatPanel1.TabIndex = 0;
            // 
            // btInspect
            // 
            this.btInspect.BackColor = System.Drawing.Color.Transparent;
            this.btInspect.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btInspect.Dock = System.Windows.Forms.DockStyle.Left;
            this.btInspect.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btInspect.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btInspect.Name = "btInspect";
            this.btInspect.Size = new System.Drawing.Size(35, 35);
            this.btInspect.TabIndex = 0;
            this.btInspect.Text = "🔍";
            this.btInspect.Click += new System.EventHandler(this.btInspect_Click);
            // 
            // btReference
            // 
            this.btReference.BackColor = System.Drawing.Color.Transparent;
            this.btReference.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btReference.Dock = System.Windows.Forms.DockStyle.Left;
            this.btReference.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btReference.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btReference.Name = "btReference";
            this.btReference.Size = new System.Drawing.Size(35, 35);
            this.btReference.TabIndex = 1;
            this.btReference.Text = "📌";
            this.btReference.Click += new System.EventHandler(this.btReference_Click);
            // 
            // btSettings
            // 
            this.btSettings.BackColor = System.Drawing.Color.Transparent;
            this.btSettings.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSettings.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btSettings.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSettings.Name = "btSettings";
            this.btSettings.Size = new System.Drawing.Size(35, 35);
            this.btSettings.TabIndex = 2;
            this.btSettings.Text = "⚙";
            this.btSettings.Click += new System.EventHandler(this.btSettings_Click);
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.Transparent;
            this.btSave.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSave.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btSave.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(35, 35);
            this.btSave.TabIndex = 3;
            this.btSave.Text = "💾";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btOpen
            // 
            this.btOpen.BackColor = System.Drawing.Color.Transparent;
            this.btOpen.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btOpen.Dock = System.Windows.Forms.DockStyle.Left;
            this.btOpen.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btOpen.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(35, 35);
            this.btOpen.TabIndex = 4;
            this.btOpen.Text = "📂";
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // btNew
            // 
            this.btNew.BackColor = System.Drawing.Color.Transparent;
            this.btNew.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNew.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.btNew.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(35, 35);
            this.btNew.TabIndex = 5;
            this.btNew.Text = "📄";
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // flatPanelLeft
            // 
            this.flatPanelLeft.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatPanelLeft.Controls.Add(this.imgFloor);
            this.flatPanelLeft.Controls.Add(this.flatPanelFloor);
            this.flatPanelLeft.Controls.Add(this.lbError);
            this.flatPanelLeft.Controls.Add(this.flatPanelError);
            this.flatPanelLeft.Controls.Add(this.lbMeasure);
            this.flatPanelLeft.Controls.Add(this.flatPanelMeasure);
            this.flatPanelLeft.Controls.Add(this.lbROI);
            this.flatPanelLeft.Controls.Add(this.flatPanelROI);
            this.flatPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatPanelLeft.Name = "flatPanelLeft";
            this.flatPanelLeft.Size = new System.Drawing.Size(320, 625);
            this.flatPanelLeft.TabIndex = 4;
            // 
            // flatPanelROI
            // 
            this.flatPanelROI.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanelROI.Controls.Add(this.lbROITitle);
            this.flatPanelROI.Controls.Add(this.btAddROI);
            this.flatPanelROI.Controls.Add(this.btRemoveROI);
            this.flatPanelROI.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanelROI.Name = "flatPanelROI";
            this.flatPanelROI.Size = new System.Drawing.Size(320, 32);
            this.flatPanelROI.TabIndex = 0;
            // 
            // lbROITitle
            // 
            this.lbROITitle.BackColor = System.Drawing.Color.Transparent;
            this.lbROITitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbROITitle.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbROITitle.Name = "lbROITitle";
            this.lbROITitle.TabIndex = 1;
            this.lbROITitle.Text = "ROI";
            this.lbROITitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btAddROI
            // 
            this.btAddROI.BackColor = System.Drawing.Color.Transparent;
            this.btAddROI.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAddROI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAddROI.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btAddROI.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btAddROI.Name = "btAddROI";
            this.btAddROI.Size = new System.Drawing.Size(32, 32);
            this.btAddROI.TabIndex = 2;
            this.btAddROI.Text = "➕";
            this.btAddROI.UseVisualStyleBackColor = false;
            this.btAddROI.Click += new System.EventHandler(this.btAddROI_Click);
            // 
            // btRemoveROI
            // 
            this.btRemoveROI.BackColor = System.Drawing.Color.Transparent;
            this.btRemoveROI.Dock = System.Windows.Forms.DockStyle.Right;
            this.btRemoveROI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemoveROI.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btRemoveROI.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btRemoveROI.Name = "btRemoveROI";
            this.btRemoveROI.Size = new System.Drawing.Size(32, 32);
            this.btRemoveROI.TabIndex = 3;
            this.btRemoveROI.Text = "➖";
            this.btRemoveROI.UseVisualStyleBackColor = false;
            this.btRemoveROI.Click += new System.EventHandler(this.btRemoveROI_Click);
            // 
            // lbROI
            // 
            this.lbROI.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbROI.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbROI.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbROI.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbROI.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbROI.IntegralHeight = false;
            this.lbROI.Name = "lbROI";
            this.lbROI.Size = new System.Drawing.Size(320, 130);
            this.lbROI.TabIndex = 4;
            this.lbROI.DoubleClick += new System.EventHandler(this.lbROI_DoubleClick);
            // 
            // flatPanelMeasure
            // 
            this.flatPanelMeasure.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanelMeasure.Controls.Add(this.lbMeasureTitle);
            this.flatPanelMeasure.Controls.Add(this.btAddMeasure);
            this.flatPanelMeasure.Controls.Add(this.btRemoveMeasure);
            this.flatPanelMeasure.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanelMeasure.Name = "flatPanelMeasure";
            this.flatPanelMeasure.Size = new System.Drawing.Size(320, 32);
            this.flatPanelMeasure.TabIndex = 5;
            // 
            // lbMeasureTitle
            // 
            this.lbMeasureTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbMeasureTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMeasureTitle.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbMeasureTitle.Name = "lbMeasureTitle";
            this.lbMeasureTitle.TabIndex = 6;
            this.lbMeasureTitle.Text = "Measures";
            this.lbMeasureTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btAddMeasure
            // 
            this.btAddMeasure.BackColor = System.Drawing.Color.Transparent;
            this.btAddMeasure.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAddMeasure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAddMeasure.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btAddMeasure.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btAddMeasure.Name = "btAddMeasure";
            this.btAddMeasure.Size = new System.Drawing.Size(32, 32);
            this.btAddMeasure.TabIndex = 7;
            this.btAddMeasure.Text = "➕";
            this.btAddMeasure.UseVisualStyleBackColor = false;
            this.btAddMeasure.Click += new System.EventHandler(this.btAddMeasure_Click);
            // 
            // btRemoveMeasure
            // 
            this.btRemoveMeasure.BackColor = System.Drawing.Color.Transparent;
            this.btRemoveMeasure.Dock = System.Windows.Forms.DockStyle.Right;
            this.btRemoveMeasure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemoveMeasure.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btRemoveMeasure.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btRemoveMeasure.Name = "btRemoveMeasure";
            this.btRemoveMeasure.Size = new System.Drawing.Size(32, 32);
            this.btRemoveMeasure.TabIndex = 8;
            this.btRemoveMeasure.Text = "➖";
            this.btRemoveMeasure.UseVisualStyleBackColor = false;
            this.btRemoveMeasure.Click += new System.EventHandler(this.btRemoveMeasure_Click);
            // 
            // lbMeasure
            // 
            this.lbMeasure.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbMeasure.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbMeasure.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMeasure.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbMeasure.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbMeasure.IntegralHeight = false;
            this.lbMeasure.Name = "lbMeasure";
            this.lbMeasure.Size = new System.Drawing.Size(320, 110);
            this.lbMeasure.TabIndex = 9;
            this.lbMeasure.DoubleClick += new System.EventHandler(this.lbMeasure_DoubleClick);
            // 
            // flatPanelError
            // 
            this.flatPanelError.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanelError.Controls.Add(this.lbErrorTitle);
            this.flatPanelError.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanelError.Name = "flatPanelError";
            this.flatPanelError.Size = new System.Drawing.Size(320, 32);
            this.flatPanelError.TabIndex = 10;
            // 
            // lbErrorTitle
            // 
            this.lbErrorTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbErrorTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbErrorTitle.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbErrorTitle.Name = "lbErrorTitle";
            this.lbErrorTitle.TabIndex = 11;
            this.lbErrorTitle.Text = "Errors";
            this.lbErrorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbError
            // 
            this.lbError.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbError.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbError.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbError.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbError.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbError.IntegralHeight = false;
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(320, 130);
            this.lbError.TabIndex = 12;
            this.lbError.DoubleClick += new System.EventHandler(this.lbError_DoubleClick);
            // 
            // flatPanelFloor
            // 
            this.flatPanelFloor.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanelFloor.Controls.Add(this.lbFloorTitle);
            this.flatPanelFloor.Controls.Add(this.btAddFloorSegment);
            this.flatPanelFloor.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanelFloor.Name = "flatPanelFloor";
            this.flatPanelFloor.Size = new System.Drawing.Size(320, 32);
            this.flatPanelFloor.TabIndex = 13;
            // 
            // lbFloorTitle
            // 
            this.lbFloorTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbFloorTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFloorTitle.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbFloorTitle.Name = "lbFloorTitle";
            this.lbFloorTitle.TabIndex = 14;
            this.lbFloorTitle.Text = "Floor";
            this.lbFloorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btAddFloorSegment
            // 
            this.btAddFloorSegment.BackColor = System.Drawing.Color.Transparent;
            this.btAddFloorSegment.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAddFloorSegment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAddFloorSegment.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btAddFloorSegment.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btAddFloorSegment.Name = "btAddFloorSegment";
            this.btAddFloorSegment.Size = new System.Drawing.Size(32, 32);
            this.btAddFloorSegment.TabIndex = 15;
            this.btAddFloorSegment.Text = "➕";
            this.btAddFloorSegment.UseVisualStyleBackColor = false;
            this.btAddFloorSegment.Click += new System.EventHandler(this.btAddFloorSegment_Click);
            // 
            // imgFloor
            // 
            this.imgFloor.BackColor = System.Drawing.Color.Transparent;
            this.imgFloor.ContentBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.imgFloor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgFloor.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Original;
            this.imgFloor.Name = "imgFloor";
            this.imgFloor.TabIndex = 20;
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
            this.imgView.MouseDown += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.imgView_MouseDown);
            this.imgView.MouseMove += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.imgView_MouseMove);
            this.imgView.MouseWheel += new Abeo.Controls.AdvancedImageView.MouseEventHandler(this.imgView_MouseWheel);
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
            this.vidProgress.Size = new System.Drawing.Size(974, 12);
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
            this.flatPanel3.Size = new System.Drawing.Size(974, 35);
            this.flatPanel3.TabIndex = 2;
            // 
            // btLastVideo
            // 
            this.btLastVideo.BackColor = System.Drawing.Color.Transparent;
            this.btLastVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btLastVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLastVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btLastVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLastVideo.Name = "btLastVideo";
            this.btLastVideo.Size = new System.Drawing.Size(35, 35);
            this.btLastVideo.TabIndex = 0;
            this.btLastVideo.Text = "⏭";
            this.btLastVideo.Click += new System.EventHandler(this.btLastVideo_Click);
            // 
            // btNextVideo
            // 
            this.btNextVideo.BackColor = System.Drawing.Color.Transparent;
            this.btNextVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNextVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNextVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btNextVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextVideo.Name = "btNextVideo";
            this.btNextVideo.Size = new System.Drawing.Size(35, 35);
            this.btNextVideo.TabIndex = 1;
            this.btNextVideo.Text = "⏩";
            this.btNextVideo.Click += new System.EventHandler(this.btNextVideo_Click);
            // 
            // btNextFrame
            // 
            this.btNextFrame.BackColor = System.Drawing.Color.Transparent;
            this.btNextFrame.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNextFrame.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNextFrame.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btNextFrame.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextFrame.Name = "btNextFrame";
            this.btNextFrame.Size = new System.Drawing.Size(35, 35);
            this.btNextFrame.TabIndex = 2;
            this.btNextFrame.Text = "▶";
            this.btNextFrame.Click += new System.EventHandler(this.btNextFrame_Click);
            // 
            // btPrevVideo
            // 
            this.btPrevVideo.BackColor = System.Drawing.Color.Transparent;
            this.btPrevVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btPrevVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btPrevVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btPrevVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btPrevVideo.Name = "btPrevVideo";
            this.btPrevVideo.Size = new System.Drawing.Size(35, 35);
            this.btPrevVideo.TabIndex = 3;
            this.btPrevVideo.Text = "⏪";
            this.btPrevVideo.Click += new System.EventHandler(this.btPrevVideo_Click);
            // 
            // btFirstVideo
            // 
            this.btFirstVideo.BackColor = System.Drawing.Color.Transparent;
            this.btFirstVideo.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btFirstVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btFirstVideo.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.btFirstVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btFirstVideo.Name = "btFirstVideo";
            this.btFirstVideo.Size = new System.Drawing.Size(35, 35);
            this.btFirstVideo.TabIndex = 4;
            this.btFirstVideo.Text = "⏮";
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
            this.Controls.Add(this.flatPanelLeft);
            this.Controls.Add(this.flatPanel1);
            this.Controls.Add(this.logView1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Name = "FormMain";
            this.Text = "Rail inspection v2.0";
            this.flatPanel1.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.flatPanel3.ResumeLayout(false);
            this.flatPanelLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
