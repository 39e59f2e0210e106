// Stand-in for the maker's LotusAPI library (no registry serves it): library start, registry, logging, JSON and dialogs,
// only the members the programs call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using PeterO.Cbor;

namespace LotusAPI
{
    public static class Library
    {
        public static void InitializeNoPlugin() { Logger.Debug("LotusAPI initialized (no plugin)"); }
        public static void Terminate() { Logger.Debug("LotusAPI terminated"); }
    }

    /// <summary>Values per application under HKCU\Software\&lt;application name&gt; (Mono keeps them in files).</summary>
    public static class Registry
    {
        static string _appName = "LotusAPI";

        public static void SetApplicationName(string name) { _appName = name; }

        static Microsoft.Win32.RegistryKey OpenKey() { return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\" + _appName); }

        public static object GetByteArrayValue(string name, byte[] default_value)
        {
            using (var key = OpenKey()) return key.GetValue(name, default_value) as byte[] ?? default_value;
        }

        public static void SetValue(string name, object value)
        {
            using (var key = OpenKey()) key.SetValue(name, value);
        }
    }

    public enum LogLevel { Trace, Debug, Info, Warning, Error, Fatal }

    /// <summary>Writes to the console and to every added logger.</summary>
    public abstract class Logger
    {
        static readonly List<Logger> _loggers = new List<Logger>();

        public abstract void Write(LogLevel level, string message);

        public static void Add(Logger logger) { lock (_loggers) _loggers.Add(logger); }

        public static void Debug(string message) { Log(LogLevel.Debug, message); }
        public static void Info(string message) { Log(LogLevel.Info, message); }
        public static void Error(string message) { Log(LogLevel.Error, message); }

        static void Log(LogLevel level, string message)
        {
            Console.WriteLine($"[{DateTime.Now:HH:mm:ss.fff}] {level}: {message}");
            Logger[] loggers;
            lock (_loggers) loggers = _loggers.ToArray();
            foreach (var l in loggers) l.Write(level, message);
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class JsonSerializableAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class JsonSkipAttribute : Attribute { }

    /// <summary>A JSON document; the indexer makes and returns child objects.</summary>
    public class Json
    {
        internal readonly JObject Obj;

        public Json() : this(new JObject()) { }
        internal Json(JObject obj) { Obj = obj; }

        public Json this[string key]
        {
            get
            {
                var child = Obj[key] as JObject;
                if (child == null) Obj[key] = child = new JObject();
                return new Json(child);
            }
        }

        public byte[] CBOR { get { return CBORObject.FromJSONString(Obj.ToString(Formatting.None)).EncodeToBytes(); } }

        public static Json FromCBOR(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            return new Json(JObject.Parse(CBORObject.DecodeFromBytes(data).ToJSONString()));
        }

        public static Json ReadFromFile(string path) { return new Json(JObject.Parse(File.ReadAllText(path))); }
        public static void WriteToFile(string path, Json json) { File.WriteAllText(path, json.Obj.ToString(Formatting.Indented)); }
        public void Save(string path) { WriteToFile(path, this); }
    }

    /// <summary>Object to JSON and back: public fields and settable properties, [JsonSkip] left out.</summary>
    public static class JsonUtils
    {
        const BindingFlags DefaultFlags = BindingFlags.Public | BindingFlags.Instance;

        class Resolver : DefaultContractResolver
        {
            readonly BindingFlags _flags;
            public Resolver(BindingFlags flags) { _flags = flags; }

            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                var fields = type.GetFields(_flags).Cast<MemberInfo>();
                var props = type.GetProperties(_flags).Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null && p.GetSetMethod() != null);
                return fields.Concat(props).Where(m => !m.IsDefined(typeof(JsonSkipAttribute), true)).ToList();
            }

            protected override JsonContract CreateContract(Type type)
            {
                // types with a TypeConverter (Point2f, ...) stay objects instead of strings
                if (type.Namespace == "LotusAPI.Math" && !type.IsEnum)
                    return CreateObjectContract(type);
                return base.CreateContract(type);
            }
        }

        static JsonSerializer Serializer(BindingFlags flags)
        {
            return JsonSerializer.Create(new JsonSerializerSettings
            {
                ContractResolver = new Resolver(flags),
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            });
        }

        public static T Read<T>(Json json, BindingFlags flags = DefaultFlags)
        {
            if (json == null) return default(T);
            return json.Obj.ToObject<T>(Serializer(flags));
        }

        public static void Write(Json json, object obj, BindingFlags flags = DefaultFlags)
        {
            foreach (var p in JObject.FromObject(obj, Serializer(flags)).Properties()) json.Obj[p.Name] = p.Value;
        }

        public static Json ToJson(object obj)
        {
            var json = new Json();
            Write(json, obj);
            return json;
        }
    }

    public static class DialogUtils
    {
        public static void ShowInfoMsg(string message) { MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        public static void ShowErrMsg(string message) { MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }

        public static bool AskForConfirmation(string message)
        {
            return MessageBox.Show(message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static string ShowOpenFileDialog(string title, string filter)
        {
            using (var dlg = new OpenFileDialog { Title = title, Filter = filter })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }

        public static string ShowSaveFileDialog(string title, string filter)
        {
            using (var dlg = new SaveFileDialog { Title = title, Filter = filter })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }

        public static string ShowSaveJsonFileDialog(string title) { return ShowSaveFileDialog(title, "JSON file|*.json"); }
        public static string ShowOpenJsonFileDialog(string title) { return ShowOpenFileDialog(title, "JSON file|*.json"); }

        /// <summary>A modal window with a PropertyGrid on the object, the optional picture beside it, OK and Cancel (which puts back what the grid edited).</summary>
        public static bool ShowObjectPropertyDialog(object obj, string title, System.Drawing.Image picture = null)
        {
            var restore = Snapshot(obj);
            using (var form = new Form { Text = title, Size = new System.Drawing.Size(picture == null ? 480 : 880, 600), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = obj };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.Add(grid);
                if (picture != null) form.Controls.Add(new PictureBox { Dock = DockStyle.Left, Width = 400, Image = picture, SizeMode = PictureBoxSizeMode.Zoom });
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() == DialogResult.OK) return true;
                restore();
                return false;
            }
        }

        /// <summary>Sets each writable property back to its value now, and likewise inside the objects the grid opens.</summary>
        static Action Snapshot(object obj)
        {
            Action restore = delegate { };
            foreach (System.ComponentModel.PropertyDescriptor p in System.ComponentModel.TypeDescriptor.GetProperties(obj))
            {
                if (p.IsReadOnly) continue;
                var value = p.GetValue(obj);
                if (p.IsBrowsable && value != null && !(value is string) && !value.GetType().IsValueType
                    && (p.Converter.GetPropertiesSupported() || p.GetEditor(typeof(System.Drawing.Design.UITypeEditor)) != null))
                    restore += Snapshot(value);
                restore += () => p.SetValue(obj, value);
            }
            return restore;
        }
    }
}
