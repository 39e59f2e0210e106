/*
 * Fills a list with ROI names, taken from Global.Prj's ROIs when Global.Prj is set and from
 * Global.Regions otherwise. OK or a double-click on a name stores the selected name in
 * SelectedROIName and sets DialogResult to OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;

namespace WELDEFEN.App.RailInspection.UI
{
    /// <summary>Lists the ROI names of the program that runs (v2: the project's ROIs, v1: Global.Regions); OK returns the chosen one.</summary>
    public class DialogROINameSelector : Form
    {
        public string SelectedROIName { get; private set; } = "";

        Abeo.Controls.FlatListBox lbNames;
        Abeo.Controls.FlatPanel flatPanel1;
        Abeo.Controls.FlatButton btOK;
        Abeo.Controls.FlatButton btCancel;

        public DialogROINameSelector()
        {
            InitializeComponent();
            try
            {
                // If reading the names throws, only the message is logged and the list stays
                // empty.
                var names = WELDEFEN.App.RailInspect.Global.Prj != null
                    ? WELDEFEN.App.RailInspect.Global.Prj.ROIs.Select(x => x.Name)
                    : Global.Regions.Select(x => x.Name);
                lbNames.Items.AddRange(names.ToArray<object>());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK and double-click do nothing, so the dialog stays open and
            // SelectedROIName keeps its value.
            if (lbNames.SelectedIndex < 0) return;
            SelectedROIName = lbNames.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbNames = new Abeo.Controls.FlatListBox();
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            this.btOK = new Abeo.Controls.FlatButton();
            this.btCancel = new Abeo.Controls.FlatButton();
            this.flatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNames
            // 
            this.lbNames.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbNames.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbNames.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbNames.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbNames.IntegralHeight = false;
            this.lbNames.ItemHeight = 21;
            this.lbNames.Name = "lbNames";
            this.lbNames.TabIndex = 0;
            this.lbNames.DoubleClick += new System.EventHandler(this.btOK_Click);
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.btOK);
            this.flatPanel1.Controls.Add(this.btCancel);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(300, 35);
            this.flatPanel1.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.Transparent;
            this.btOK.BorderSize = 0;
            this.btOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOK.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btOK.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btOK.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btOK.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(90, 35);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.BorderSize = 0;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btCancel.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.btCancel.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(90, 35);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            // 
            // DialogROINameSelector
            // 
            this.AcceptButton = this.btOK;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(300, 360);
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.flatPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "DialogROINameSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select ROI";
            this.flatPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
