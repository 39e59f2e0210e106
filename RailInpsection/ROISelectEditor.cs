/*
 * Property-grid editor for ROI name fields such as `Source` and `Target`. It opens a modal
 * name-picker dialog and returns the chosen name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using Abeo.Controls.Common;

namespace WELDEFEN.App.RailInspection
{
    public class ROISelectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using var dlg = new WELDEFEN.App.RailInspection.UI.DialogROINameSelector();

            // Cancelling returns the old value, so the property stays unchanged.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.SelectedROIName;
            }
            else return value;
        }
    }
}
