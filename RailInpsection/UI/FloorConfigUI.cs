/*
 * Lets the user load a floor image into Global.Floor and build Global.CheckPoints by left-clicking
 * on that image, editing each new point in a property dialog. The list box holds the same
 * CheckPoint objects as Global.CheckPoints, in the same order, so every handler changes both lists
 * at the same index. Each handler then calls Repaint, which draws Global.Floor onto the BGR image
 * it gets from the floor image and shows the result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using Image = LotusAPI.MV.Image;

namespace WELDEFEN.App.RailInspection.UI
{
    /// <summary>The Floor screen: the floor image and its check points.</summary>
    public class FloorConfigUI : UserControl
    {
        Abeo.Controls.FlatPanel flatPanel1;
        Abeo.Controls.FlatPanel flatPanel2;
        Abeo.Controls.FlatLabel flatLabel1;
        Abeo.Controls.FlatButton btRemove;
        Abeo.Controls.FlatButton btClear;
        Abeo.Controls.FlatListBox lbCheckPoints;
        Abeo.Controls.AdvancedImageView imgView;

        public FloorConfigUI()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            imgView.MouseDown += ImgView_MouseDown;
        }

        public void OpenImage()
        {
            var path = DialogUtils.ShowOpenFileDialog("Open floor image", "Image file|*.png;*.jpg;*.jpeg;*.bmp");
            // An empty path leaves the current image and path as they are.
            if (path == "") return;
            Global.Floor.Image = Image.FromFile(path);
            Global.Floor.FilePath = path;
            Repaint();
        }

        /// <summary>
        /// Rebuilds the list box from Global.CheckPoints so that both hold the same items at the
        /// same indices.
        /// </summary>
        public void ReinitList()
        {
            lbCheckPoints.Items.Clear();
            lbCheckPoints.Items.AddRange(Global.CheckPoints.ToArray());
            Repaint();
        }

        public void Repaint()
        {
            try
            {
                // With no floor image the view is cleared instead of drawn.
                if (Global.Floor.Image == null)
                {
                    imgView.SetImage(null);
                    return;
                }
                var img = Global.Floor.Image.ToBGR();
                Global.Floor.Draw(img);
                imgView.SetImage(img);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void ImgView_MouseDown(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                // Clicks do nothing until a floor image is loaded, and only the left button adds a
                // point.
                if (Global.Floor.Image == null || e.Button != MouseButtons.Left) return;
                // The new point is named from the next count (with 3 points it becomes P4) and
                // sits at the clicked image position. It starts with the last point's Time, or 0
                // for the first point.
                var point = new CheckPoint() { Name = "P" + (Global.CheckPoints.Count + 1), Position = e.LocationF, Time = Global.CheckPoints.Count > 0 ? Global.CheckPoints.Last().Time : 0 };
                // If the property dialog returns false, the point is dropped and neither list
                // changes.
                if (!DialogUtils.ShowObjectPropertyDialog(point, "Check point")) return;
                Global.CheckPoints.Add(point);
                lbCheckPoints.Items.Add(point);
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbCheckPoints_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                int idx = lbCheckPoints.SelectedIndex;
                // Both lists share indices, so the selected index picks the same point in
                // Global.CheckPoints.
                if (idx < 0 || idx >= lbCheckPoints.Items.Count) return;
                DialogUtils.ShowObjectPropertyDialog(Global.CheckPoints[idx], "Check point");
                // Reassigning the item makes the list box show the point's text after the edit.
                lbCheckPoints.Items[idx] = Global.CheckPoints[idx];
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            try
            {
                int idx = lbCheckPoints.SelectedIndex;
                if (idx < 0 || !DialogUtils.AskForConfirmation("Are you sure?")) return;
                // Removes at the same index in both lists so that they stay aligned.
                lbCheckPoints.Items.RemoveAt(idx);
                Global.CheckPoints.RemoveAt(idx);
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
                // Both lists are cleared only after the user confirms.
                if (!DialogUtils.AskForConfirmation("Are you sure?")) return;
                Global.CheckPoints.Clear();
                lbCheckPoints.Items.Clear();
                Repaint();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            this.flatPanel2 = new Abeo.Controls.FlatPanel();
            this.flatLabel1 = new Abeo.Controls.FlatLabel();
            this.btRemove = new Abeo.Controls.FlatButton();
            this.btClear = new Abeo.Controls.FlatButton();
            this.lbCheckPoints = new Abeo.Controls.FlatListBox();
            this.imgView = new Abeo.Controls.AdvancedImageView();
            this.flatPanel1.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatPanel1.Controls.Add(this.lbCheckPoints);
            this.flatPanel1.Controls.Add(this.flatPanel2);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(318, 729);
            this.flatPanel1.TabIndex = 0;
            // 
            // flatPanel2
            // 
            this.flatPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flatPanel2.Controls.Add(this.flatLabel1);
            this.flatPanel2.Controls.Add(this.btRemove);
            this.flatPanel2.Controls.Add(this.btClear);
            this.flatPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatPanel2.Name = "flatPanel2";
            this.flatPanel2.Size = new System.Drawing.Size(318, 32);
            this.flatPanel2.TabIndex = 0;
            // 
            // flatLabel1
            // 
            this.flatLabel1.BackColor = System.Drawing.Color.Transparent;
            this.flatLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatLabel1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatLabel1.Name = "flatLabel1";
            this.flatLabel1.TabIndex = 0;
            this.flatLabel1.Text = "Check points";
            this.flatLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btRemove
            // 
            this.btRemove.BackColor = System.Drawing.Color.Transparent;
            this.btRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.btRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemove.BorderSize = 0;
            this.btRemove.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btRemove.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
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
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClear.BorderSize = 0;
            this.btClear.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btClear.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(32, 32);
            this.btClear.TabIndex = 2;
            this.btClear.Text = "🗑";
            this.btClear.UseVisualStyleBackColor = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // lbCheckPoints
            // 
            this.lbCheckPoints.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbCheckPoints.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbCheckPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCheckPoints.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbCheckPoints.IntegralHeight = false;
            this.lbCheckPoints.ItemHeight = 21;
            this.lbCheckPoints.Name = "lbCheckPoints";
            this.lbCheckPoints.TabIndex = 1;
            this.lbCheckPoints.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbCheckPoints_MouseDoubleClick);
            // 
            // imgView
            // 
            this.imgView.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.imgView.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.imgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgView.EnableZoomPan = false;
            this.imgView.Name = "imgView";
            this.imgView.TabIndex = 1;
            // 
            // FloorConfigUI
            // 
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.Controls.Add(this.imgView);
            this.Controls.Add(this.flatPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Name = "FloorConfigUI";
            this.Size = new System.Drawing.Size(1007, 729);
            this.flatPanel1.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
