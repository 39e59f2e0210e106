/*
 * Lets the user define measurement regions on an image and edit the measurement and ROI-shift
 * lists that refer to them. A left-button drag draws a pending rectangle whose width the mouse
 * wheel changes, and laser-stripe points found inside it are previewed live. The add button turns
 * that rectangle into a named region. A middle-button drag moves an existing region. The three
 * list boxes mirror Global.Regions, Global.Measurements and Global.RoiShifts by position, so each
 * add, remove and clear changes a list and its list box at the same index. Repaint draws every
 * overlay on a clone of the source image and runs the global measurement on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.MV;
using WELDEFEN.App.RailInspection.Properties;
using LotusAPI.Utils;
using LotusAPI.Math;
using Image = LotusAPI.MV.Image;
namespace WELDEFEN.App.RailInspection.UI
{
    public class RoiSettingUI : UserControl
    {
        /// <summary>
        /// Image position of the previous middle-drag event. Each move applies only the offset
        /// since this point, then replaces it.
        /// </summary>
        private Point2f _lastMousePos;

        private ListBox lbROI;

        /// <summary>
        /// Used only to preview stripe points inside the pending rectangle. Saved regions are
        /// measured through Global.Data instead.
        /// </summary>
        private LotusAPI.MV.LaserStripeDetector m_defaultDetector = new LotusAPI.MV.LaserStripeDetector();
        /// <summary>
        /// The pending rectangle. It is set to null after it is added, after a clear, after
        /// LoadConfig, and when a middle click picks an existing region.
        /// </summary>
        RectangleRegion m_crrRegion = new RectangleRegion();
        /// <summary>
        /// The wheel changes this in steps of 5, and Repaint clamps it to 10..500 before applying
        /// it to the pending rectangle.
        /// </summary>
        int m_roiWidth = 100;

        /// <summary>
        /// The region being moved by a middle drag. Every mouse-up clears it, so the magenta
        /// highlight lasts only while the button is held.
        /// </summary>
        MeasureRegion _selectedRegion = null;
        /// <summary>
        /// The setter shows the raw image at once. Repaint then replaces it with the annotated copy
        /// when there is anything to draw.
        /// </summary>
        public Image Image { get => _img; 
            set {
                _img = value;
                imgView.SetImage(value);
                Repaint();
            } 
        }

        Image _img = null;
        Abeo.Controls.FlatButton btAdd;
        Abeo.Controls.FlatButton btClear;
        Abeo.Controls.FlatButton btRemove;
        Abeo.Controls.FlatTheme flatTheme1;
        System.Windows.Forms.SplitContainer splitContainer1;
        ListBox lbROIShift;
        ListBox lbMeasurement;
        Abeo.Controls.FlatPanel flatPanel3;
        Abeo.Controls.FlatPanel flatPanel2;
        Abeo.Controls.FlatButton btClearAllROIShift;
        Abeo.Controls.FlatButton btRemoveROIShift;
        Abeo.Controls.FlatButton btAddROIShift;
        Abeo.Controls.FlatButton btClearAllMeasurement;
        Abeo.Controls.FlatButton btRemoveMeasurement;
        Abeo.Controls.FlatButton btAddMeasurement;
        Abeo.Controls.FlatLabel flatLabel3;
        Abeo.Controls.FlatLabel flatLabel2;
        Abeo.Controls.FlatPanel flatPanel4;
        Abeo.Controls.FlatLabel flatLabel1;
        Abeo.Controls.AdvancedImageView imgView;
        private System.ComponentModel.IContainer components = null;
        public RoiSettingUI()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            imgView.MouseDown += ImgView_MouseDown;
            imgView.MouseMove += ImgView_MouseMove;
            imgView.MouseUp += ImgView_MouseUp;
            imgView.MouseWheel += ImgView_MouseWheel;
            imgView.MouseDoubleClick += ImgView_MouseDoubleClick;
        }

        /// <summary>
        /// The width is not limited here. Repaint clamps it, but only when it reaches its drawing
        /// branch with a pending rectangle. With no image loaded the value can move outside 10..500
        /// until the next such Repaint.
        /// </summary>
        private void ImgView_MouseWheel(object sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                if (e.Delta > 0) m_roiWidth += 5;
                else m_roiWidth -= 5;
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

           
        }

        /// <summary>
        /// Any failure of AutoScale is swallowed without logging.
        /// </summary>
        public void ResetView()
        {
            try
            {
                imgView.AutoScale();
            }
            catch (Exception)
            {
            }
            
        }
        public void Repaint()
        {
            
            try
            {
                if (Image == null) return;
                if (Image.IsEmpty) return;
                // Overlays are drawn only when saved regions exist or the pending rectangle is
                // larger than 10 in area. Otherwise the unmodified image is shown.
                if (Global.Regions.Count > 0 || (m_crrRegion != null && m_crrRegion.Area > 10))
                {
                    // Drawing goes onto a clone, so detection and measurement below still read the
                    // unannotated Image.
                    Image temp = Image.Clone() as Image;
                    
                    if(m_crrRegion != null)
                    {
                        // Example: a width pushed to 505 by the wheel is reset to 500 here; 5
                        // becomes 10.
                        if (m_roiWidth > 500) m_roiWidth = 500;
                        if (m_roiWidth < 10) m_roiWidth = 10;
                        m_crrRegion.Width = m_roiWidth;
                        if (m_crrRegion.Area > 10f)
                        {
                            // Detection runs on the clean image with a single region, so pts[0]
                            // holds the points for the pending rectangle.
                            var pts = m_defaultDetector.Apply(Image, new RectangleRegion[] { m_crrRegion });
                            m_crrRegion.Draw(temp, Color.Magenta, 1, 15, 0.5f, true);

                            temp.Plot(pts[0], Color.Lime);
                        }
                    }

                    Image prof = null;
                    // Measure reads the clean image and draws into temp through the ref argument.
                    // The profile output is not used by this control.
                    Global.Data.Measure(Image, ref prof, ref temp, true);
                    // The selected region is drawn last, with line width 2, so it sits on top of
                    // the measurement overlay.
                    if (_selectedRegion != null)
                    {
                        _selectedRegion.Region.Draw(temp, Color.Magenta, 2, 15, 0.5f, true);
                    }

                    imgView.SetImage(temp);
                }
                else imgView.SetImage(Image);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void ImgView_MouseUp(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            _selectedRegion = null;
        }

        /// <summary>
        /// During a left drag only P2 follows the cursor. P1 stays at the press point and the width
        /// stays m_roiWidth.
        /// </summary>
        private void ImgView_MouseMove(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            if (Image == null) return;
            if(e.Button == MouseButtons.Left)
            {
                PointF p = new PointF(e.X, e.Y);
                if (m_crrRegion != null) m_crrRegion.P2 = p;
                Repaint();
            }
            else if(e.Button == MouseButtons.Middle)
            {
                if (_selectedRegion != null)
                {
                    // Example: a previous position of (100,50) and a current one of (104,48) give
                    // a shift of (4,-2), applied to both corners.
                    Point2f shift = e.LocationF - _lastMousePos;
                    _selectedRegion.Region.P1 += shift;
                    _selectedRegion.Region.P2 += shift;
                    _lastMousePos = e.LocationF;
                    Repaint();
                }
            }
        }
        /// <summary>
        /// Returns the first region in list order whose area contains p, so where regions overlap
        /// the earliest one wins. Returns null when none contains p.
        /// </summary>
        MeasureRegion GetRegion(Point2f p)
        {
            return Global.Regions.Find(x => x.Region.Contains(p));
        }

        private void ImgView_MouseDoubleClick(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            
        }
        /// <summary>
        /// A left press starts a zero-length rectangle at the cursor. A middle press on a region
        /// selects it in lbROI and drops the pending rectangle, so only the moved region is
        /// highlighted.
        /// </summary>
        private void ImgView_MouseDown(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            if (Image == null) return;
            PointF p = new PointF(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                m_crrRegion = new RectangleRegion();
                m_crrRegion.P1 = p;
                m_crrRegion.P2 = p;
                m_crrRegion.Width = m_roiWidth;
                Repaint();
            }
            else if(e.Button == MouseButtons.Middle)
            {
                _selectedRegion = GetRegion(e.LocationF);
                if (_selectedRegion != null)
                {
                    // The list index doubles as the list box index because both collections are
                    // kept in the same order.
                    int idx = Global.Regions.IndexOf(_selectedRegion);
                    lbROI.SelectedIndex = idx;
                    m_crrRegion = null;
                    _lastMousePos = e.LocationF;
                    Repaint();
                }
            }
        }
        /// <summary>
        /// Makes the name unique before adding. Example: if "A" and "A_0" exist, the loop tries
        /// "A_0", then "A_1", and keeps "A_1". Each suffix is built from the original name, so
        /// suffixes do not pile up.
        /// </summary>
        void AddRegion(MeasureRegion region)
        {
            var name = region.Name;
            int idx = 0;
            while (Global.Regions.Find(x => x.Name == region.Name) != null)
            {
                region.Name = string.Format("{0}_{1}", name, idx++);
            }

            Global.Regions.Add(region);
            lbROI.Items.Add(region);
        }
        private void btAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires an area of at least 100. This is stricter than the preview threshold of
                // 10 in Repaint, so a visible rectangle can still be refused without any message.
                if (m_crrRegion == null || m_crrRegion.Area < 100)
                {
                    return;
                }

                MeasureRegion region = new MeasureRegion(m_crrRegion);
                // If the property dialog is cancelled, nothing is added and the pending rectangle
                // stays on screen.
                if (!DialogUtils.ShowObjectPropertyDialog(region, "ROI",null)) return;
                AddRegion(region);

                m_crrRegion = null;
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                Global.Regions.Clear();
                lbROI.Items.Clear();
                m_crrRegion = null;
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// The same index is removed from the list box and from Global.Regions. With nothing
        /// selected the index is -1, RemoveAt throws, and the catch only logs it.
        /// </summary>
        private void btRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                int idx = lbROI.SelectedIndex;
               
                lbROI.Items.RemoveAt(idx);
                Global.Regions.RemoveAt(idx);
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Measurement and shift list boxes hold ToString text rather than objects, so their
        /// double-click handlers must replace the entry to refresh it.
        /// </summary>
        private void btAddMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                Measurement m = new Measurement();
                if (!DialogUtils.ShowObjectPropertyDialog(m, "Measurement", Properties.Resources.RailDistanceMeasurement)) return;
                Global.Measurements.Add(m);
                lbMeasurement.Items.Add(m.ToString());
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btRemoveMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                int idx = lbMeasurement.SelectedIndex;
                lbMeasurement.Items.RemoveAt(idx);
                Global.Measurements.RemoveAt(idx);
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btClearAllMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                Global.Measurements.Clear();
                lbMeasurement.Items.Clear();
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btAddROIShift_Click(object sender, EventArgs e)
        {
            try
            {
                RoiShiftInfo shift = new RoiShiftInfo();
                if (!DialogUtils.ShowObjectPropertyDialog(shift, "Roi shift", Properties.Resources.RailRoiShift)) return;
                Global.RoiShifts.Add(shift);
                lbROIShift.Items.Add(shift.ToString());
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btRemoveROIShift_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                int idx = lbROIShift.SelectedIndex;
                lbROIShift.Items.RemoveAt(idx);
                Global.RoiShifts.RemoveAt(idx);
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message+"\n" +ex.StackTrace);
            }
        }

        private void btClearAllROIShift_Click(object sender, EventArgs e)
        {
            try
            {
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                Global.RoiShifts.Clear();
                lbROIShift.Items.Clear();
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The entry is re-inserted at the same index after the dialog closes, even when it was
        /// cancelled, so its text matches the possibly edited object.
        /// </summary>
        private void lbMeasurement_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int idx = lbMeasurement.SelectedIndex;
                if (idx < 0 || idx >= lbMeasurement.Items.Count) return;
                DialogUtils.ShowObjectPropertyDialog(Global.Measurements[idx], "Measurement",Resources.RailDistanceMeasurement);
                lbMeasurement.Items.RemoveAt(idx);
                lbMeasurement.Items.Insert(idx, Global.Measurements[idx].ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void lbROIShift_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                int idx = lbROIShift.SelectedIndex;
                if (idx < 0 || idx >= lbROIShift.Items.Count) return;
                DialogUtils.ShowObjectPropertyDialog(Global.RoiShifts[idx], "Roi shift", Resources.RailRoiShift);
                lbROIShift.Items.RemoveAt(idx);
                lbROIShift.Items.Insert(idx, Global.RoiShifts[idx].ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rewrites every Source or Target that equals the old name. It then rebuilds both list
        /// boxes from the global lists, inserting the objects themselves rather than strings.
        /// </summary>
        private void ChangeROIName(string old_name, string new_name)
        {
            Global.Measurements.ForEach(x =>
            {
                if (x.Source == old_name) x.Source = new_name;
                if (x.Target == old_name) x.Target = new_name;
            });

            Global.RoiShifts.ForEach(x =>
            {
                if (x.Source == old_name) x.Source = new_name;
                if (x.Target == old_name) x.Target = new_name;
            });

            lbMeasurement.Items.Clear();
            lbMeasurement.Items.AddRange(Global.Measurements.ToArray());

            lbROIShift.Items.Clear();
            lbROIShift.Items.AddRange(Global.RoiShifts.ToArray());
        }

        /// <summary>
        /// If the edited name now appears more than once in Global.Regions, it is reverted and an
        /// error is shown. References are renamed only when the final name differs from the old
        /// one.
        /// </summary>
        private void lbROI_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                int idx = lbROI.SelectedIndex;
                if (idx < 0 || idx >= lbROI.Items.Count) return;
                MeasureRegion region = Global.Regions[idx];
                var old_name = region.Name;
                DialogUtils.ShowObjectPropertyDialog(region, "ROI", null);
                if (Global.Regions.FindAll(x => x.Name == region.Name).Count > 1)
                {
                    region.Name = old_name;
                    DialogUtils.ShowErrMsg("Duplicated name.");
                }
                var new_name = region.Name;

                if(new_name != old_name)
                {
                    ChangeROIName(old_name, new_name);
                }

                // Removing and re-inserting the same object forces the list box to redraw its text
                // after a rename.
                lbROI.Items.RemoveAt(idx);
                lbROI.Items.Insert(idx, Global.Regions[idx]);

                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        public void SaveConfig()
        {
            Global.SaveConfig();
        }

        /// <summary>
        /// After Global.LoadConfig, all three list boxes are refilled in the order of their global
        /// lists, which restores the index pairing the remove handlers depend on.
        /// </summary>
        public void LoadConfig()
        {
            try
            {
                Global.LoadConfig();
                lbROI.Items.Clear();
                lbROI.Items.AddRange(Global.Regions.ToArray());
                lbMeasurement.Items.Clear();
                lbMeasurement.Items.AddRange(Global.Measurements.ToArray());
                lbROIShift.Items.Clear();
                lbROIShift.Items.AddRange(Global.RoiShifts.ToArray());
                m_crrRegion = null;
                Repaint();

            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void lbROI_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the theme component, before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left split panel stacks three header panels, each with a label
        /// and add, remove and clear buttons, above the ROI and measurement lists, and the
        /// ROI-shift list fills the rest. The image view fills the right panel with its own zoom
        /// and pan disabled, so left and middle drags reach the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbROI = new System.Windows.Forms.ListBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbROIShift = new System.Windows.Forms.ListBox();
            this.flatPanel3 = new Abeo.Controls.FlatPanel();
            this.flatLabel3 = new Abeo.Controls.FlatLabel();
            this.btAddROIShift = new Abeo.Controls.FlatButton();
            this.btRemoveROIShift = new Abeo.Controls.FlatButton();
            this.btClearAllROIShift = new Abeo.Controls.FlatButton();
            this.lbMeasurement = new System.Windows.Forms.ListBox();
            this.flatPanel2 = new Abeo.Controls.FlatPanel();
            this.flatLabel2 = new Abeo.Controls.FlatLabel();
            this.btAddMeasurement = new Abeo.Controls.FlatButton();
            this.btRemoveMeasurement = new Abeo.Controls.FlatButton();
            this.btClearAllMeasurement = new Abeo.Controls.FlatButton();
            this.flatPanel4 = new Abeo.Controls.FlatPanel();
            this.btAdd = new Abeo.Controls.FlatButton();
            this.flatLabel1 = new Abeo.Controls.FlatLabel();
            this.btRemove = new Abeo.Controls.FlatButton();
            this.btClear = new Abeo.Controls.FlatButton();
            this.imgView = new Abeo.Controls.AdvancedImageView();
            this.flatTheme1 = new Abeo.Controls.FlatTheme(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flatPanel3.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.flatPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbROI
            // 
            this.lbROI.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbROI.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbROI.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbROI.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbROI.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbROI.FormattingEnabled = true;
            this.lbROI.IntegralHeight = false;
            this.lbROI.ItemHeight = 21;
            this.lbROI.Location = new System.Drawing.Point(0, 32);
            this.lbROI.Name = "lbROI";
            this.lbROI.Size = new System.Drawing.Size(318, 203);
            this.lbROI.TabIndex = 1;
            this.lbROI.SelectedIndexChanged += new System.EventHandler(this.lbROI_SelectedIndexChanged);
            this.lbROI.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbROI_MouseDoubleClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lbROIShift);
            this.splitContainer1.Panel1.Controls.Add(this.flatPanel3);
            this.splitContainer1.Panel1.Controls.Add(this.lbMeasurement);
            this.splitContainer1.Panel1.Controls.Add(this.flatPanel2);
            this.splitContainer1.Panel1.Controls.Add(this.lbROI);
            this.splitContainer1.Panel1.Controls.Add(this.flatPanel4);
            this.splitContainer1.Panel2.Controls.Add(this.imgView);
            this.splitContainer1.Size = new System.Drawing.Size(900, 589);
            this.splitContainer1.SplitterDistance = 318;
            this.splitContainer1.TabIndex = 3;
            // 
            // lbROIShift
            // 
            this.lbROIShift.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbROIShift.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbROIShift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbROIShift.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbROIShift.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbROIShift.FormattingEnabled = true;
            this.lbROIShift.IntegralHeight = false;
            this.lbROIShift.ItemHeight = 21;
            this.lbROIShift.Location = new System.Drawing.Point(0, 462);
            this.lbROIShift.Name = "lbROIShift";
            this.lbROIShift.Size = new System.Drawing.Size(318, 127);
            this.lbROIShift.TabIndex = 3;
            this.lbROIShift.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbROIShift_MouseDoubleClick);
            // 
            // flatPanel3
            // 
            this.flatPanel3.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel3.Controls.Add(this.flatLabel3);
            this.flatPanel3.Controls.Add(this.btAddROIShift);
            this.flatPanel3.Controls.Add(this.btRemoveROIShift);
            this.flatPanel3.Controls.Add(this.btClearAllROIShift);
            this.flatPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel3.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel3.Location = new System.Drawing.Point(0, 430);
            this.flatPanel3.Name = "flatPanel3";
            this.flatPanel3.Size = new System.Drawing.Size(318, 32);
            this.flatPanel3.TabIndex = 5;
            // 
            // flatLabel3
            // 
            this.flatLabel3.BackColor = System.Drawing.Color.Transparent;
            this.flatLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatLabel3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatLabel3.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatLabel3.Location = new System.Drawing.Point(0, 0);
            this.flatLabel3.Name = "flatLabel3";
            this.flatLabel3.Size = new System.Drawing.Size(222, 32);
            this.flatLabel3.TabIndex = 9;
            this.flatLabel3.Text = "ROI shift";
            this.flatLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btAddROIShift
            // 
            this.btAddROIShift.BackColor = System.Drawing.Color.Transparent;
            this.btAddROIShift.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAddROIShift.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btAddROIShift.FlatAppearance.BorderSize = 0;
            this.btAddROIShift.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btAddROIShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btAddROIShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btAddROIShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAddROIShift.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btAddROIShift.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btAddROIShift.Location = new System.Drawing.Point(222, 0);
            this.btAddROIShift.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btAddROIShift.Name = "btAddROIShift";
            this.btAddROIShift.Size = new System.Drawing.Size(32, 32);
            this.btAddROIShift.TabIndex = 3;
            this.btAddROIShift.Text = "➕";
            this.btAddROIShift.UseVisualStyleBackColor = false;
            this.btAddROIShift.Click += new System.EventHandler(this.btAddROIShift_Click);
            // 
            // btRemoveROIShift
            // 
            this.btRemoveROIShift.BackColor = System.Drawing.Color.Transparent;
            this.btRemoveROIShift.Dock = System.Windows.Forms.DockStyle.Right;
            this.btRemoveROIShift.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btRemoveROIShift.FlatAppearance.BorderSize = 0;
            this.btRemoveROIShift.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btRemoveROIShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btRemoveROIShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btRemoveROIShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemoveROIShift.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btRemoveROIShift.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btRemoveROIShift.Location = new System.Drawing.Point(254, 0);
            this.btRemoveROIShift.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btRemoveROIShift.Name = "btRemoveROIShift";
            this.btRemoveROIShift.Size = new System.Drawing.Size(32, 32);
            this.btRemoveROIShift.TabIndex = 4;
            this.btRemoveROIShift.Text = "➖";
            this.btRemoveROIShift.UseVisualStyleBackColor = false;
            this.btRemoveROIShift.Click += new System.EventHandler(this.btRemoveROIShift_Click);
            // 
            // btClearAllROIShift
            // 
            this.btClearAllROIShift.BackColor = System.Drawing.Color.Transparent;
            this.btClearAllROIShift.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClearAllROIShift.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btClearAllROIShift.FlatAppearance.BorderSize = 0;
            this.btClearAllROIShift.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btClearAllROIShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btClearAllROIShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btClearAllROIShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClearAllROIShift.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btClearAllROIShift.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btClearAllROIShift.Location = new System.Drawing.Point(286, 0);
            this.btClearAllROIShift.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btClearAllROIShift.Name = "btClearAllROIShift";
            this.btClearAllROIShift.Size = new System.Drawing.Size(32, 32);
            this.btClearAllROIShift.TabIndex = 5;
            this.btClearAllROIShift.Text = "🗑";
            this.btClearAllROIShift.UseVisualStyleBackColor = false;
            this.btClearAllROIShift.Click += new System.EventHandler(this.btClearAllROIShift_Click);
            // 
            // lbMeasurement
            // 
            this.lbMeasurement.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbMeasurement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbMeasurement.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMeasurement.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbMeasurement.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbMeasurement.FormattingEnabled = true;
            this.lbMeasurement.IntegralHeight = false;
            this.lbMeasurement.ItemHeight = 21;
            this.lbMeasurement.Location = new System.Drawing.Point(0, 267);
            this.lbMeasurement.Name = "lbMeasurement";
            this.lbMeasurement.Size = new System.Drawing.Size(318, 163);
            this.lbMeasurement.TabIndex = 2;
            this.lbMeasurement.DoubleClick += new System.EventHandler(this.lbMeasurement_DoubleClick);
            // 
            // flatPanel2
            // 
            this.flatPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel2.Controls.Add(this.flatLabel2);
            this.flatPanel2.Controls.Add(this.btAddMeasurement);
            this.flatPanel2.Controls.Add(this.btRemoveMeasurement);
            this.flatPanel2.Controls.Add(this.btClearAllMeasurement);
            this.flatPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel2.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel2.Location = new System.Drawing.Point(0, 235);
            this.flatPanel2.Name = "flatPanel2";
            this.flatPanel2.Size = new System.Drawing.Size(318, 32);
            this.flatPanel2.TabIndex = 4;
            // 
            // flatLabel2
            // 
            this.flatLabel2.BackColor = System.Drawing.Color.Transparent;
            this.flatLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatLabel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatLabel2.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatLabel2.Location = new System.Drawing.Point(0, 0);
            this.flatLabel2.Name = "flatLabel2";
            this.flatLabel2.Size = new System.Drawing.Size(222, 32);
            this.flatLabel2.TabIndex = 8;
            this.flatLabel2.Text = "Measurement";
            this.flatLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btAddMeasurement
            // 
            this.btAddMeasurement.BackColor = System.Drawing.Color.Transparent;
            this.btAddMeasurement.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAddMeasurement.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btAddMeasurement.FlatAppearance.BorderSize = 0;
            this.btAddMeasurement.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btAddMeasurement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btAddMeasurement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btAddMeasurement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAddMeasurement.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btAddMeasurement.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btAddMeasurement.Location = new System.Drawing.Point(222, 0);
            this.btAddMeasurement.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btAddMeasurement.Name = "btAddMeasurement";
            this.btAddMeasurement.Size = new System.Drawing.Size(32, 32);
            this.btAddMeasurement.TabIndex = 3;
            this.btAddMeasurement.Text = "➕";
            this.btAddMeasurement.UseVisualStyleBackColor = false;
            this.btAddMeasurement.Click += new System.EventHandler(this.btAddMeasurement_Click);
            // 
            // btRemoveMeasurement
            // 
            this.btRemoveMeasurement.BackColor = System.Drawing.Color.Transparent;
            this.btRemoveMeasurement.Dock = System.Windows.Forms.DockStyle.Right;
            this.btRemoveMeasurement.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btRemoveMeasurement.FlatAppearance.BorderSize = 0;
            this.btRemoveMeasurement.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btRemoveMeasurement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btRemoveMeasurement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btRemoveMeasurement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemoveMeasurement.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btRemoveMeasurement.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btRemoveMeasurement.Location = new System.Drawing.Point(254, 0);
            this.btRemoveMeasurement.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btRemoveMeasurement.Name = "btRemoveMeasurement";
            this.btRemoveMeasurement.Size = new System.Drawing.Size(32, 32);
            this.btRemoveMeasurement.TabIndex = 4;
            this.btRemoveMeasurement.Text = "➖";
            this.btRemoveMeasurement.UseVisualStyleBackColor = false;
            this.btRemoveMeasurement.Click += new System.EventHandler(this.btRemoveMeasurement_Click);
            // 
            // btClearAllMeasurement
            // 
            this.btClearAllMeasurement.BackColor = System.Drawing.Color.Transparent;
            this.btClearAllMeasurement.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClearAllMeasurement.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btClearAllMeasurement.FlatAppearance.BorderSize = 0;
            this.btClearAllMeasurement.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btClearAllMeasurement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btClearAllMeasurement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btClearAllMeasurement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClearAllMeasurement.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btClearAllMeasurement.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btClearAllMeasurement.Location = new System.Drawing.Point(286, 0);
            this.btClearAllMeasurement.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btClearAllMeasurement.Name = "btClearAllMeasurement";
            this.btClearAllMeasurement.Size = new System.Drawing.Size(32, 32);
            this.btClearAllMeasurement.TabIndex = 5;
            this.btClearAllMeasurement.Text = "🗑";
            this.btClearAllMeasurement.UseVisualStyleBackColor = false;
            this.btClearAllMeasurement.Click += new System.EventHandler(this.btClearAllMeasurement_Click);
            // 
            // flatPanel4
            // 
            this.flatPanel4.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel4.Controls.Add(this.btAdd);
            this.flatPanel4.Controls.Add(this.flatLabel1);
            this.flatPanel4.Controls.Add(this.btRemove);
            this.flatPanel4.Controls.Add(this.btClear);
            this.flatPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel4.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatPanel4.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.flatPanel4.Location = new System.Drawing.Point(0, 0);
            this.flatPanel4.Name = "flatPanel4";
            this.flatPanel4.Size = new System.Drawing.Size(318, 32);
            this.flatPanel4.TabIndex = 7;
            // 
            // btAdd
            // 
            this.btAdd.BackColor = System.Drawing.Color.Transparent;
            this.btAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btAdd.FlatAppearance.BorderSize = 0;
            this.btAdd.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btAdd.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btAdd.Location = new System.Drawing.Point(222, 0);
            this.btAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(32, 32);
            this.btAdd.TabIndex = 0;
            this.btAdd.Text = "➕";
            this.btAdd.UseVisualStyleBackColor = false;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // flatLabel1
            // 
            this.flatLabel1.BackColor = System.Drawing.Color.Transparent;
            this.flatLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatLabel1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatLabel1.Location = new System.Drawing.Point(0, 0);
            this.flatLabel1.Name = "flatLabel1";
            this.flatLabel1.Size = new System.Drawing.Size(254, 32);
            this.flatLabel1.TabIndex = 7;
            this.flatLabel1.Text = "ROI list";
            this.flatLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btRemove
            // 
            this.btRemove.BackColor = System.Drawing.Color.Transparent;
            this.btRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.btRemove.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btRemove.FlatAppearance.BorderSize = 0;
            this.btRemove.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemove.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btRemove.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btRemove.Location = new System.Drawing.Point(254, 0);
            this.btRemove.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(32, 32);
            this.btRemove.TabIndex = 1;
            this.btRemove.Text = "➖";
            this.btRemove.UseVisualStyleBackColor = false;
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btClear
            // 
            this.btClear.BackColor = System.Drawing.Color.Transparent;
            this.btClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClear.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btClear.FlatAppearance.BorderSize = 0;
            this.btClear.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.btClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.btClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClear.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btClear.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btClear.Location = new System.Drawing.Point(286, 0);
            this.btClear.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(32, 32);
            this.btClear.TabIndex = 2;
            this.btClear.Text = "🗑";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // imgView
            // 
            this.imgView.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.imgView.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.imgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgView.EnableZoomPan = false;
            this.imgView.Font = new System.Drawing.Font("Consolas", 9F);
            this.imgView.ForeColor = System.Drawing.Color.Lime;
            this.imgView.Location = new System.Drawing.Point(0, 0);
            this.imgView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.imgView.Name = "imgView";
            this.imgView.ShowPixelColor = true;
            this.imgView.Size = new System.Drawing.Size(578, 589);
            this.imgView.TabIndex = 0;
            this.imgView.ZoomPanModifierKey = System.Windows.Forms.Keys.None;
            // 
            // flatTheme1
            // 
            this.flatTheme1.BackColor = System.Drawing.Color.Transparent;
            this.flatTheme1.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.flatTheme1.BorderRadius = 10;
            this.flatTheme1.BorderThickness = 0;
            this.flatTheme1.ContentBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatTheme1.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 55, 66);
            this.flatTheme1.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatTheme1.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 44, 55);
            this.flatTheme1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatTheme1.ForeColorChecked = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatTheme1.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatTheme1.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatTheme1.ProgressBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.flatTheme1.ProgressForeColor = System.Drawing.Color.FromArgb(134, 150, 0);
            // 
            // RoiSettingUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.Name = "RoiSettingUI";
            this.Size = new System.Drawing.Size(900, 589);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flatPanel3.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.flatPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
