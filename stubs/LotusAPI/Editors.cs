// Stand-in for the maker's LotusAPI library (no registry serves it): property grid editors and graph series,
// only the members the programs call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace LotusAPI.Controls.Editors
{
    /// <summary>Picks a file for a string property.</summary>
    public class FileLocationEditor : UITypeEditor
    {
        readonly string _filter;
        protected FileLocationEditor(string filter) { _filter = filter; }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var path = DialogUtils.ShowOpenFileDialog(context?.PropertyDescriptor?.DisplayName ?? "Open", _filter);
            return path == "" ? value : path;
        }
    }

    public class JsonFileLocationEditor : FileLocationEditor
    {
        public JsonFileLocationEditor() : base("JSON file|*.json") { }
    }

    public class ImageFileLocationEditor : FileLocationEditor
    {
        public ImageFileLocationEditor() : base("Image file|*.png;*.jpg;*.jpeg;*.bmp") { }
    }

    /// <summary>Picks a folder for a string property.</summary>
    public class DirectoryLocationEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = value as string ?? "" })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.SelectedPath : value;
        }
    }
}

namespace LotusAPI.Controls
{
    public static class Graph
    {
        /// <summary>A named list of (x, y) points.</summary>
        public class Series
        {
            public string Name { get; set; } = "";
            public List<PointF> Points { get; set; } = new List<PointF>();
            public int Count { get { return Points.Count; } }

            public Series(string name) { Name = name; }
        }
    }
}
