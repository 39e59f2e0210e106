// Stand-in for the maker's LotusAPI library (no registry serves it): setting objects whose Property_<T> members a
// PropertyGrid edits as plain values, and the progress window; only the members the programs call.
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LotusAPI.Settings
{
    interface IProperty
    {
        object Value { get; set; }
        string Category { get; }
    }

    public class Property_<T> : IProperty
    {
        public T Value { get; set; }
        public string Category { get; }

        public Property_(T value, string category = "")
        {
            Value = value;
            Category = category;
        }

        object IProperty.Value { get { return Value; } set { Value = (T)value; } }
        public static implicit operator T(Property_<T> p) { return p.Value; }
        public override string ToString() { return Value?.ToString() ?? ""; }
    }

    /// <summary>A PropertyGrid shows each Property_&lt;T&gt; member as an editable T in its category.</summary>
    public class SettingObject : ICustomTypeDescriptor
    {
        class ValueDescriptor : PropertyDescriptor
        {
            readonly System.Reflection.PropertyInfo _prop;
            readonly Type _type;

            public ValueDescriptor(System.Reflection.PropertyInfo prop, object owner)
                : base(prop.Name, new Attribute[] { new CategoryAttribute(((IProperty)prop.GetValue(owner)).Category) })
            {
                _prop = prop;
                _type = prop.PropertyType.GetGenericArguments()[0];
            }

            IProperty Holder(object component) { return (IProperty)_prop.GetValue(component); }
            public override Type ComponentType { get { return _prop.DeclaringType; } }
            public override Type PropertyType { get { return _type; } }
            public override bool IsReadOnly { get { return false; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            public override object GetValue(object component) { return Holder(component).Value; }
            public override void SetValue(object component, object value) { Holder(component).Value = value; OnValueChanged(component, EventArgs.Empty); }
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return GetProperties(); }

        public PropertyDescriptorCollection GetProperties()
        {
            return new PropertyDescriptorCollection(GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Property_<>))
                .Select(p => (PropertyDescriptor)new ValueDescriptor(p, this)).ToArray());
        }

        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return null; }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return null; }
        public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }
}

namespace LotusAPI.Utils
{
    public static class FormWorkingProgress
    {
        /// <summary>Runs the action on a worker thread behind a modal progress window; its exception is rethrown.</summary>
        public static void DoWork(string title, Action action)
        {
            Exception error = null;
            using (var form = new Form { Text = title, Size = new System.Drawing.Size(400, 90), FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false })
            {
                form.Controls.Add(new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee });
                form.Shown += delegate
                {
                    Task.Run(() =>
                    {
                        try { action(); }
                        catch (Exception ex) { error = ex; }
                        form.BeginInvoke(new Action(form.Close));
                    });
                };
                form.ShowDialog();
            }
            if (error != null) throw error;
        }
    }
}
