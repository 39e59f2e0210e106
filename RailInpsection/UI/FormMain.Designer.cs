namespace WELDEFEN.App.RailInspection.UI
{
	partial class FormMain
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.imgList_Common = new System.Windows.Forms.ImageList(this.components);
			this.imgList_Main = new System.Windows.Forms.ImageList(this.components);
			this.panel_Main = new Abeo.Controls.FlatPanel();
			this.panel_SideMenu = new Abeo.Controls.FlatPanel();
			this.bt_Settings = new Abeo.Controls.FlatButton();
			this.bt_Save = new Abeo.Controls.FlatButton();
			this.bt_OpenDir = new Abeo.Controls.FlatButton();
			this.bt_OpenFile = new Abeo.Controls.FlatButton();
			this.panel_Menu = new Abeo.Controls.FlatPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.bt_SideMenu = new Abeo.Controls.Roundable.RoundButton();
			this.layout_MainButtons = new System.Windows.Forms.TableLayoutPanel();
			this.btFloorView = new Abeo.Controls.FlatExclusiveCheckedButton();
			this.solarizedTheme = new Abeo.Controls.FlatTheme(this.components);
			this.btLog = new Abeo.Controls.FlatExclusiveCheckedButton();
			this.btHome = new Abeo.Controls.FlatExclusiveCheckedButton();
			this.btDetectorConfigs = new Abeo.Controls.FlatExclusiveCheckedButton();
			this.statusBar = new Abeo.Controls.ZeroCode.FlatStatusBar();
			this.titleBar = new Abeo.Controls.ZeroCode.FlatTitlePanel();
			this.lblTitle = new Abeo.Controls.ZeroCode.FlatTitle();
			this.panelSide = new System.Windows.Forms.Panel();
			this.flatFormButtonsHorizontal1 = new Abeo.Controls.ZeroCode.FlatFormButtonsHorizontal();
			this.logo = new System.Windows.Forms.PictureBox();
			this.theme_topbutton = new Abeo.Controls.FlatTheme(this.components);
			this.animator_SideMenu = new Abeo.Controls.ZeroCode.ResizeAnimator(this.components);
			this.bt_OpenCalibFile = new Abeo.Controls.FlatButton();
			this.bt_SaveReport = new Abeo.Controls.FlatButton();
			this.bt_OpenConfig = new Abeo.Controls.FlatButton();
			this.bt_OpenFloorImage = new Abeo.Controls.FlatButton();
			this.panel_SideMenu.SuspendLayout();
			this.panel_Menu.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.layout_MainButtons.SuspendLayout();
			this.titleBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
			this.SuspendLayout();
			// 
			// imgList_Common
			// 
			this.imgList_Common.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList_Common.ImageStream")));
			this.imgList_Common.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList_Common.Images.SetKeyName(0, "delete.png");
			this.imgList_Common.Images.SetKeyName(1, "file.png");
			this.imgList_Common.Images.SetKeyName(2, "folder.png");
			this.imgList_Common.Images.SetKeyName(3, "save.png");
			this.imgList_Common.Images.SetKeyName(4, "setup.png");
			// 
			// imgList_Main
			// 
			this.imgList_Main.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList_Main.ImageStream")));
			this.imgList_Main.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList_Main.Images.SetKeyName(0, "floor.png");
			this.imgList_Main.Images.SetKeyName(1, "main.png");
			this.imgList_Main.Images.SetKeyName(2, "roi_1.png");
			this.imgList_Main.Images.SetKeyName(3, "roi_2.png");
			// 
			// panel_Main
			// 
			this.panel_Main.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_Main.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.panel_Main.ForeColor = System.Drawing.Color.FromArgb(239, 232, 213);
			this.panel_Main.Location = new System.Drawing.Point(200, 80);
			this.panel_Main.Name = "panel_Main";
			this.panel_Main.Size = new System.Drawing.Size(1007, 729);
			this.panel_Main.TabIndex = 3;
			// 
			// panel_SideMenu
			// 
			this.panel_SideMenu.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.panel_SideMenu.Controls.Add(this.bt_SaveReport);
			this.panel_SideMenu.Controls.Add(this.bt_Settings);
			this.panel_SideMenu.Controls.Add(this.bt_Save);
			this.panel_SideMenu.Controls.Add(this.bt_OpenDir);
			this.panel_SideMenu.Controls.Add(this.bt_OpenFloorImage);
			this.panel_SideMenu.Controls.Add(this.bt_OpenCalibFile);
			this.panel_SideMenu.Controls.Add(this.bt_OpenConfig);
			this.panel_SideMenu.Controls.Add(this.bt_OpenFile);
			this.panel_SideMenu.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel_SideMenu.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.panel_SideMenu.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.panel_SideMenu.Location = new System.Drawing.Point(0, 80);
			this.panel_SideMenu.Name = "panel_SideMenu";
			this.panel_SideMenu.Padding = new System.Windows.Forms.Padding(0, 0, 0, 16);
			this.panel_SideMenu.Size = new System.Drawing.Size(200, 729);
			this.panel_SideMenu.TabIndex = 0;
			// 
			// bt_Settings
			// 
			this.bt_Settings.BackColor = System.Drawing.Color.Transparent;
			this.bt_Settings.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bt_Settings.FlatAppearance.BorderSize = 0;
			this.bt_Settings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_Settings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_Settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_Settings.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_Settings.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_Settings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_Settings.ImageIndex = 4;
			this.bt_Settings.ImageList = this.imgList_Common;
			this.bt_Settings.Location = new System.Drawing.Point(0, 665);
			this.bt_Settings.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_Settings.Name = "bt_Settings";
			this.bt_Settings.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_Settings.Size = new System.Drawing.Size(200, 48);
			this.bt_Settings.TabIndex = 4;
			this.bt_Settings.Text = "Settings";
			this.bt_Settings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_Settings.UseVisualStyleBackColor = false;
			this.bt_Settings.Click += new System.EventHandler(this.bt_Settings_Click);
			// 
			// bt_Save
			// 
			this.bt_Save.BackColor = System.Drawing.Color.Transparent;
			this.bt_Save.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_Save.FlatAppearance.BorderSize = 0;
			this.bt_Save.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_Save.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_Save.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_Save.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_Save.ImageIndex = 3;
			this.bt_Save.ImageList = this.imgList_Common;
			this.bt_Save.Location = new System.Drawing.Point(0, 240);
			this.bt_Save.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_Save.Name = "bt_Save";
			this.bt_Save.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_Save.Size = new System.Drawing.Size(200, 48);
			this.bt_Save.TabIndex = 2;
			this.bt_Save.Text = "Save";
			this.bt_Save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_Save.UseVisualStyleBackColor = false;
			this.bt_Save.Click += new System.EventHandler(this.btSave_Click);
			// 
			// bt_OpenDir
			// 
			this.bt_OpenDir.BackColor = System.Drawing.Color.Transparent;
			this.bt_OpenDir.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_OpenDir.FlatAppearance.BorderSize = 0;
			this.bt_OpenDir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_OpenDir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_OpenDir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_OpenDir.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_OpenDir.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_OpenDir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_OpenDir.ImageIndex = 2;
			this.bt_OpenDir.ImageList = this.imgList_Common;
			this.bt_OpenDir.Location = new System.Drawing.Point(0, 192);
			this.bt_OpenDir.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_OpenDir.Name = "bt_OpenDir";
			this.bt_OpenDir.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_OpenDir.Size = new System.Drawing.Size(200, 48);
			this.bt_OpenDir.TabIndex = 1;
			this.bt_OpenDir.Text = "Open video directory";
			this.bt_OpenDir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_OpenDir.UseVisualStyleBackColor = false;
			this.bt_OpenDir.Click += new System.EventHandler(this.btOpenMultiple_Click);
			// 
			// bt_OpenFile
			// 
			this.bt_OpenFile.BackColor = System.Drawing.Color.Transparent;
			this.bt_OpenFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_OpenFile.FlatAppearance.BorderSize = 0;
			this.bt_OpenFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_OpenFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_OpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_OpenFile.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_OpenFile.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_OpenFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_OpenFile.ImageIndex = 1;
			this.bt_OpenFile.ImageList = this.imgList_Common;
			this.bt_OpenFile.Location = new System.Drawing.Point(0, 0);
			this.bt_OpenFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_OpenFile.Name = "bt_OpenFile";
			this.bt_OpenFile.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_OpenFile.Size = new System.Drawing.Size(200, 48);
			this.bt_OpenFile.TabIndex = 0;
			this.bt_OpenFile.Text = "Open video file";
			this.bt_OpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_OpenFile.UseVisualStyleBackColor = false;
			this.bt_OpenFile.Click += new System.EventHandler(this.btOpen_Click);
			// 
			// panel_Menu
			// 
			this.panel_Menu.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.panel_Menu.Controls.Add(this.tableLayoutPanel1);
			this.panel_Menu.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_Menu.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.panel_Menu.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.panel_Menu.Location = new System.Drawing.Point(0, 32);
			this.panel_Menu.Name = "panel_Menu";
			this.panel_Menu.Size = new System.Drawing.Size(1207, 48);
			this.panel_Menu.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.bt_SideMenu, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.layout_MainButtons, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1207, 48);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// bt_SideMenu
			// 
			this.bt_SideMenu.BackColor = System.Drawing.Color.Transparent;
			this.bt_SideMenu.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.bt_SideMenu.BorderCorners = Abeo.Controls.Roundable.Corners.None;
			this.bt_SideMenu.BorderRadius = 0;
			this.bt_SideMenu.BorderThickness = 0;
			this.bt_SideMenu.Checked = false;
			this.bt_SideMenu.CheckEnable = true;
			this.bt_SideMenu.ContentBackColor = System.Drawing.Color.Transparent;
			this.bt_SideMenu.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
			this.bt_SideMenu.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
			this.bt_SideMenu.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 142, 212);
			this.bt_SideMenu.DebugMode = false;
			this.bt_SideMenu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bt_SideMenu.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.bt_SideMenu.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.bt_SideMenu.ForeColorChecked = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_SideMenu.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
			this.bt_SideMenu.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
			this.bt_SideMenu.Icon = null;
			this.bt_SideMenu.IconPortion = 0.3F;
			this.bt_SideMenu.IconSize = 24;
			this.bt_SideMenu.IconVisible = false;
			this.bt_SideMenu.Image = null;
			this.bt_SideMenu.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.AutoFit;
			this.bt_SideMenu.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
			this.bt_SideMenu.Location = new System.Drawing.Point(0, 0);
			this.bt_SideMenu.Margin = new System.Windows.Forms.Padding(0);
			this.bt_SideMenu.Name = "bt_SideMenu";
			this.bt_SideMenu.Size = new System.Drawing.Size(72, 48);
			this.bt_SideMenu.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			this.bt_SideMenu.TabIndex = 2;
			this.bt_SideMenu.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
			this.bt_SideMenu.TagLocation = Abeo.Controls.Roundable.TagLocation.LeftTop;
			this.bt_SideMenu.TagOffset = 5;
			this.bt_SideMenu.TagVisible = false;
			this.bt_SideMenu.TagWidth = 5;
			this.bt_SideMenu.Text = "🞄🞄🞄";
			this.bt_SideMenu.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.bt_SideMenu.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_SideMenu.CheckedChanged += new System.EventHandler(this.bt_SideMenu_CheckedChanged);
			// 
			// layout_MainButtons
			// 
			this.layout_MainButtons.ColumnCount = 4;
			this.layout_MainButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout_MainButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout_MainButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout_MainButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.layout_MainButtons.Controls.Add(this.btFloorView, 0, 0);
			this.layout_MainButtons.Controls.Add(this.btLog, 0, 0);
			this.layout_MainButtons.Controls.Add(this.btHome, 0, 0);
			this.layout_MainButtons.Controls.Add(this.btDetectorConfigs, 0, 0);
			this.layout_MainButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layout_MainButtons.Location = new System.Drawing.Point(479, 0);
			this.layout_MainButtons.Margin = new System.Windows.Forms.Padding(0);
			this.layout_MainButtons.Name = "layout_MainButtons";
			this.layout_MainButtons.RowCount = 1;
			this.layout_MainButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layout_MainButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layout_MainButtons.Size = new System.Drawing.Size(320, 48);
			this.layout_MainButtons.TabIndex = 3;
			// 
			// btFloorView
			// 
			this.btFloorView.Appearance = System.Windows.Forms.Appearance.Button;
			this.btFloorView.BackColor = System.Drawing.Color.Transparent;
			this.btFloorView.ControlToBringToFront = null;
			this.btFloorView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFloorView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.btFloorView.FlatAppearance.BorderSize = 0;
			this.btFloorView.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.btFloorView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.btFloorView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.btFloorView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btFloorView.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.btFloorView.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.btFloorView.ImageIndex = 0;
			this.btFloorView.ImageList = this.imgList_Main;
			this.btFloorView.Location = new System.Drawing.Point(160, 0);
			this.btFloorView.Margin = new System.Windows.Forms.Padding(0);
			this.btFloorView.Name = "btFloorView";
			this.btFloorView.Size = new System.Drawing.Size(80, 48);
			this.btFloorView.TabIndex = 5;
			this.btFloorView.Text = " Floor";
			this.btFloorView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btFloorView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btFloorView.UseVisualStyleBackColor = false;
			this.btFloorView.Click += new System.EventHandler(this.sideButtonClick);
			this.btFloorView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btFloorView_MouseMove);
			// 
			// solarizedTheme
			// 
			this.solarizedTheme.BackColor = System.Drawing.Color.Transparent;
			this.solarizedTheme.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.solarizedTheme.BorderRadius = 0;
			this.solarizedTheme.BorderThickness = 0;
			this.solarizedTheme.ContentBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.solarizedTheme.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 55, 66);
			this.solarizedTheme.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 22, 33);
			this.solarizedTheme.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 44, 55);
			this.solarizedTheme.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.solarizedTheme.ForeColorChecked = System.Drawing.Color.FromArgb(0, 33, 44);
			this.solarizedTheme.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
			this.solarizedTheme.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
			this.solarizedTheme.ProgressBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.solarizedTheme.ProgressForeColor = System.Drawing.Color.FromArgb(134, 150, 0);
			// 
			// btLog
			// 
			this.btLog.Appearance = System.Windows.Forms.Appearance.Button;
			this.btLog.BackColor = System.Drawing.Color.Transparent;
			this.btLog.ControlToBringToFront = null;
			this.btLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btLog.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.btLog.FlatAppearance.BorderSize = 0;
			this.btLog.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.btLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.btLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.btLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btLog.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.btLog.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.btLog.ImageList = this.imgList_Main;
			this.btLog.Location = new System.Drawing.Point(240, 0);
			this.btLog.Margin = new System.Windows.Forms.Padding(0);
			this.btLog.Name = "btLog";
			this.btLog.Size = new System.Drawing.Size(80, 48);
			this.btLog.TabIndex = 4;
			this.btLog.Text = " LOG";
			this.btLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btLog.UseVisualStyleBackColor = false;
			this.btLog.Click += new System.EventHandler(this.sideButtonClick);
			this.btLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btLog_MouseMove);
			// 
			// btHome
			// 
			this.btHome.Appearance = System.Windows.Forms.Appearance.Button;
			this.btHome.BackColor = System.Drawing.Color.Transparent;
			this.btHome.Checked = true;
			this.btHome.ControlToBringToFront = null;
			this.btHome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btHome.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.btHome.FlatAppearance.BorderSize = 0;
			this.btHome.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.btHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.btHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.btHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btHome.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.btHome.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.btHome.ImageIndex = 1;
			this.btHome.ImageList = this.imgList_Main;
			this.btHome.Location = new System.Drawing.Point(0, 0);
			this.btHome.Margin = new System.Windows.Forms.Padding(0);
			this.btHome.Name = "btHome";
			this.btHome.Size = new System.Drawing.Size(80, 48);
			this.btHome.TabIndex = 0;
			this.btHome.TabStop = true;
			this.btHome.Text = "Home";
			this.btHome.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btHome.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btHome.UseVisualStyleBackColor = false;
			this.btHome.CheckedChanged += new System.EventHandler(this.btHome_CheckedChanged);
			this.btHome.Click += new System.EventHandler(this.sideButtonClick);
			this.btHome.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHome_MouseMove);
			// 
			// btDetectorConfigs
			// 
			this.btDetectorConfigs.Appearance = System.Windows.Forms.Appearance.Button;
			this.btDetectorConfigs.BackColor = System.Drawing.Color.Transparent;
			this.btDetectorConfigs.ControlToBringToFront = null;
			this.btDetectorConfigs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btDetectorConfigs.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.btDetectorConfigs.FlatAppearance.BorderSize = 0;
			this.btDetectorConfigs.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.btDetectorConfigs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.btDetectorConfigs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.btDetectorConfigs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDetectorConfigs.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.btDetectorConfigs.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.btDetectorConfigs.ImageIndex = 3;
			this.btDetectorConfigs.ImageList = this.imgList_Main;
			this.btDetectorConfigs.Location = new System.Drawing.Point(80, 0);
			this.btDetectorConfigs.Margin = new System.Windows.Forms.Padding(0);
			this.btDetectorConfigs.Name = "btDetectorConfigs";
			this.btDetectorConfigs.Size = new System.Drawing.Size(80, 48);
			this.btDetectorConfigs.TabIndex = 2;
			this.btDetectorConfigs.Text = " Detector";
			this.btDetectorConfigs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btDetectorConfigs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btDetectorConfigs.UseVisualStyleBackColor = false;
			this.btDetectorConfigs.Click += new System.EventHandler(this.sideButtonClick);
			this.btDetectorConfigs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btDetectorConfigs_MouseMove);
			// 
			// statusBar
			// 
			this.statusBar.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusBar.FixedHeight = 24;
			this.statusBar.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.statusBar.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.statusBar.Location = new System.Drawing.Point(0, 809);
			this.statusBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(1207, 24);
			this.statusBar.TabIndex = 0;
			// 
			// titleBar
			// 
			this.titleBar.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.titleBar.Controls.Add(this.lblTitle);
			this.titleBar.Controls.Add(this.panelSide);
			this.titleBar.Controls.Add(this.flatFormButtonsHorizontal1);
			this.titleBar.Controls.Add(this.logo);
			this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.titleBar.FixedHeight = 32;
			this.titleBar.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.titleBar.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.titleBar.Location = new System.Drawing.Point(0, 0);
			this.titleBar.Name = "titleBar";
			this.titleBar.Size = new System.Drawing.Size(1207, 32);
			this.titleBar.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.lblTitle.Location = new System.Drawing.Point(72, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1000, 32);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "레일 검사 시스템";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSide
			// 
			this.panelSide.AutoSize = true;
			this.panelSide.BackColor = System.Drawing.Color.Transparent;
			this.panelSide.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSide.Location = new System.Drawing.Point(72, 0);
			this.panelSide.Name = "panelSide";
			this.panelSide.Size = new System.Drawing.Size(0, 32);
			this.panelSide.TabIndex = 0;
			// 
			// flatFormButtonsHorizontal1
			// 
			this.flatFormButtonsHorizontal1.BackColor = System.Drawing.Color.Transparent;
			this.flatFormButtonsHorizontal1.CloseConfirmType = Abeo.Controls.ZeroCode.FlatCloseButton.CloseConfirmTypeEnum.Both;
			this.flatFormButtonsHorizontal1.Dock = System.Windows.Forms.DockStyle.Right;
			this.flatFormButtonsHorizontal1.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.flatFormButtonsHorizontal1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.flatFormButtonsHorizontal1.Location = new System.Drawing.Point(1072, 0);
			this.flatFormButtonsHorizontal1.Name = "flatFormButtonsHorizontal1";
			this.flatFormButtonsHorizontal1.Size = new System.Drawing.Size(135, 32);
			this.flatFormButtonsHorizontal1.TabIndex = 1;
			// 
			// logo
			// 
			this.logo.BackColor = System.Drawing.Color.Transparent;
			this.logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.logo.Dock = System.Windows.Forms.DockStyle.Left;
			this.logo.Image = global::WELDEFEN.App.RailInspection.Properties.Resources.weldefen_x0;
			this.logo.Location = new System.Drawing.Point(0, 0);
			this.logo.Name = "logo";
			this.logo.Size = new System.Drawing.Size(72, 32);
			this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.logo.TabIndex = 0;
			this.logo.TabStop = false;
			// 
			// theme_topbutton
			// 
			this.theme_topbutton.BackColor = System.Drawing.Color.Transparent;
			this.theme_topbutton.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.theme_topbutton.BorderRadius = 0;
			this.theme_topbutton.BorderThickness = 0;
			this.theme_topbutton.ContentBackColor = System.Drawing.Color.Transparent;
			this.theme_topbutton.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 55, 66);
			this.theme_topbutton.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 22, 33);
			this.theme_topbutton.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 55, 66);
			this.theme_topbutton.ForeColor = System.Drawing.Color.FromArgb(129, 148, 150);
			this.theme_topbutton.ForeColorChecked = System.Drawing.Color.FromArgb(0, 22, 33);
			this.theme_topbutton.ForeColorMouseDown = System.Drawing.Color.FromArgb(239, 232, 213);
			this.theme_topbutton.ForeColorMouseOver = System.Drawing.Color.FromArgb(239, 232, 213);
			this.theme_topbutton.ProgressBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.theme_topbutton.ProgressForeColor = System.Drawing.Color.FromArgb(134, 150, 0);
			// 
			// animator_SideMenu
			// 
			this.animator_SideMenu.Activation = Abeo.Controls.ZeroCode.ResizeAnimator.ActivationType.Auto;
			this.animator_SideMenu.ActivationSource = null;
			this.animator_SideMenu.ActivationTarget = this.panel_SideMenu;
			this.animator_SideMenu.GrowDelay = 0;
			this.animator_SideMenu.Interval = 20;
			this.animator_SideMenu.MaxSize = 200;
			this.animator_SideMenu.MinSize = 0;
			this.animator_SideMenu.Orientation = Abeo.Controls.ZeroCode.ResizeAnimator.ResizeType.Width;
			this.animator_SideMenu.ShrinkDelay = 0;
			this.animator_SideMenu.Speed = 100;
			// 
			// bt_OpenCalibFile
			// 
			this.bt_OpenCalibFile.BackColor = System.Drawing.Color.Transparent;
			this.bt_OpenCalibFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_OpenCalibFile.FlatAppearance.BorderSize = 0;
			this.bt_OpenCalibFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_OpenCalibFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_OpenCalibFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_OpenCalibFile.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_OpenCalibFile.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_OpenCalibFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_OpenCalibFile.ImageIndex = 1;
			this.bt_OpenCalibFile.ImageList = this.imgList_Common;
			this.bt_OpenCalibFile.Location = new System.Drawing.Point(0, 96);
			this.bt_OpenCalibFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_OpenCalibFile.Name = "bt_OpenCalibFile";
			this.bt_OpenCalibFile.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_OpenCalibFile.Size = new System.Drawing.Size(200, 48);
			this.bt_OpenCalibFile.TabIndex = 5;
			this.bt_OpenCalibFile.Text = "Open calibration file";
			this.bt_OpenCalibFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_OpenCalibFile.UseVisualStyleBackColor = false;
			this.bt_OpenCalibFile.Click += new System.EventHandler(this.bt_OpenCalibFile_Click);
			// 
			// bt_SaveReport
			// 
			this.bt_SaveReport.BackColor = System.Drawing.Color.Transparent;
			this.bt_SaveReport.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_SaveReport.FlatAppearance.BorderSize = 0;
			this.bt_SaveReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_SaveReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_SaveReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_SaveReport.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_SaveReport.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_SaveReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_SaveReport.ImageIndex = 3;
			this.bt_SaveReport.ImageList = this.imgList_Common;
			this.bt_SaveReport.Location = new System.Drawing.Point(0, 288);
			this.bt_SaveReport.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_SaveReport.Name = "bt_SaveReport";
			this.bt_SaveReport.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_SaveReport.Size = new System.Drawing.Size(200, 48);
			this.bt_SaveReport.TabIndex = 6;
			this.bt_SaveReport.Text = "Save Report";
			this.bt_SaveReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_SaveReport.UseVisualStyleBackColor = false;
			this.bt_SaveReport.Click += new System.EventHandler(this.bt_SaveReport_Click);
			// 
			// bt_OpenConfig
			// 
			this.bt_OpenConfig.BackColor = System.Drawing.Color.Transparent;
			this.bt_OpenConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_OpenConfig.FlatAppearance.BorderSize = 0;
			this.bt_OpenConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_OpenConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_OpenConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_OpenConfig.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_OpenConfig.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_OpenConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_OpenConfig.ImageIndex = 1;
			this.bt_OpenConfig.ImageList = this.imgList_Common;
			this.bt_OpenConfig.Location = new System.Drawing.Point(0, 48);
			this.bt_OpenConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_OpenConfig.Name = "bt_OpenConfig";
			this.bt_OpenConfig.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_OpenConfig.Size = new System.Drawing.Size(200, 48);
			this.bt_OpenConfig.TabIndex = 7;
			this.bt_OpenConfig.Text = "Open config file";
			this.bt_OpenConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_OpenConfig.UseVisualStyleBackColor = false;
			this.bt_OpenConfig.Click += new System.EventHandler(this.bt_OpenConfig_Click);
			// 
			// bt_OpenFloorImage
			// 
			this.bt_OpenFloorImage.BackColor = System.Drawing.Color.Transparent;
			this.bt_OpenFloorImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_OpenFloorImage.FlatAppearance.BorderSize = 0;
			this.bt_OpenFloorImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.bt_OpenFloorImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
			this.bt_OpenFloorImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bt_OpenFloorImage.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.bt_OpenFloorImage.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.bt_OpenFloorImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bt_OpenFloorImage.ImageIndex = 1;
			this.bt_OpenFloorImage.ImageList = this.imgList_Common;
			this.bt_OpenFloorImage.Location = new System.Drawing.Point(0, 144);
			this.bt_OpenFloorImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.bt_OpenFloorImage.Name = "bt_OpenFloorImage";
			this.bt_OpenFloorImage.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.bt_OpenFloorImage.Size = new System.Drawing.Size(200, 48);
			this.bt_OpenFloorImage.TabIndex = 8;
			this.bt_OpenFloorImage.Text = "Open floor image";
			this.bt_OpenFloorImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.bt_OpenFloorImage.UseVisualStyleBackColor = false;
			this.bt_OpenFloorImage.Click += new System.EventHandler(this.bt_OpenFloorImage_Click);
			// 
			// FormMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.ClientSize = new System.Drawing.Size(1207, 833);
			this.Controls.Add(this.panel_Main);
			this.Controls.Add(this.panel_SideMenu);
			this.Controls.Add(this.panel_Menu);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.titleBar);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1024, 720);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormMain";
			this.panel_SideMenu.ResumeLayout(false);
			this.panel_Menu.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.layout_MainButtons.ResumeLayout(false);
			this.titleBar.ResumeLayout(false);
			this.titleBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private Abeo.Controls.FlatPanel panel_Main;
		private Abeo.Controls.FlatTheme solarizedTheme;
		private Abeo.Controls.FlatExclusiveCheckedButton btDetectorConfigs;
		private Abeo.Controls.FlatExclusiveCheckedButton btHome;
		private Abeo.Controls.FlatExclusiveCheckedButton btLog;
		private System.Windows.Forms.Panel panelSide;
		private Abeo.Controls.ZeroCode.FlatStatusBar statusBar;
		private Abeo.Controls.ZeroCode.FlatTitlePanel titleBar;
		private System.Windows.Forms.PictureBox logo;
		private Abeo.Controls.ZeroCode.FlatFormButtonsHorizontal flatFormButtonsHorizontal1;
		private Abeo.Controls.ZeroCode.FlatTitle lblTitle;
		private Abeo.Controls.FlatTheme theme_topbutton;
		private Abeo.Controls.FlatExclusiveCheckedButton btFloorView;
		private Abeo.Controls.FlatPanel panel_Menu;
		private Abeo.Controls.FlatPanel panel_SideMenu;
		private Abeo.Controls.ZeroCode.ResizeAnimator animator_SideMenu;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Abeo.Controls.Roundable.RoundButton bt_SideMenu;
		private Abeo.Controls.FlatButton bt_OpenFile;
		public System.Windows.Forms.ImageList imgList_Common;
		private System.Windows.Forms.TableLayoutPanel layout_MainButtons;
        private System.Windows.Forms.ImageList imgList_Main;
		private Abeo.Controls.FlatButton bt_Settings;
		private Abeo.Controls.FlatButton bt_Save;
		private Abeo.Controls.FlatButton bt_OpenDir;
		private Abeo.Controls.FlatButton bt_OpenCalibFile;
		private Abeo.Controls.FlatButton bt_SaveReport;
		private Abeo.Controls.FlatButton bt_OpenConfig;
		private Abeo.Controls.FlatButton bt_OpenFloorImage;
    }
}
