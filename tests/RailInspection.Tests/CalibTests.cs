using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LotusAPI;
using LotusAPI.HW;
using LotusAPI.Math;
using LotusAPI.MV;
using RailInspectionCalib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RailInspection.Tests
{
    /// <summary>Keeps what the programs log, for the tests to read.</summary>
    class LogCapture : Logger
    {
        public static readonly LogCapture Instance = new LogCapture();
        public readonly List<string> Lines = new List<string>();
        LogCapture() { Add(this); }
        public override void Write(LogLevel level, string message) { lock (Lines) Lines.Add(level + ": " + message); }
        public string Last(string prefix) { lock (Lines) return Lines.LastOrDefault(l => l.Contains(prefix)); }
    }

    static class Priv
    {
        public static object Call(object o, string name, params object[] args)
        {
            try { return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }
        public static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
        public static void Set(object o, string name, object value) { o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value); }

        /// <summary>Runs the action and answers each modal window it opens, after edit on a property dialog's object.</summary>
        public static void Answer(System.Windows.Forms.DialogResult result, Action action, Action<object> edit = null, string file = null)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    var dlg = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal);
                    if (dlg == null) return;
                    var grid = dlg.Controls.OfType<System.Windows.Forms.PropertyGrid>().FirstOrDefault();
                    if (grid != null) edit?.Invoke(grid.SelectedObject);
                    var name = file == null ? null : dlg.Controls.OfType<System.Windows.Forms.ComboBox>().FirstOrDefault(c => c.GetType() == typeof(System.Windows.Forms.ComboBox) && c.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown);
                    if (name == null) dlg.DialogResult = result;
                    else
                    {
                        name.Text = file;
                        ((System.Windows.Forms.Button)dlg.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                action();
            }
        }
    }

    public class CalibAppTests
    {
        static readonly Lazy<string> PosesVideo = new Lazy<string>(() => Render.Video("poses.mp4", Render.Poses.Select(p => Render.Board(p)).Concat(new[] { Render.Board(null) })));
        static LogCapture Log { get { return LogCapture.Instance; } }

        internal static FormCalib OpenVideo(bool laser = false)
        {
            GC.KeepAlive(LogCapture.Instance);
            var form = new FormCalib();
            var ckb = Priv.Get<Abeo.Controls.FlatCheckBox>(form, "ckbLaserCalib");
            ckb.Checked = laser;
            Priv.Set(form, "_cap", new VideoCapture(PosesVideo.Value));
            return form;
        }

        internal static void ShowFrame(FormCalib form, int frame) { Priv.Call(form, "flatProgressBar1_ValueChangedEvent", (decimal)frame); }

        [Fact]
        public void SliderShowsEachFrameWithItsGridAndAddsOnlyFoundBoards()
        {
            using (var form = OpenVideo())
            {
                var view = Priv.Get<Abeo.Controls.Roundable.RoundImageView>(form, "imgview");
                var samples = Priv.Get<Abeo.Controls.FlatListBox>(form, "lbSamples");
                ShowFrame(form, 3);
                var result = Priv.Get<CalibPatternDetector.Result>(form, "_crrResult");
                Assert.Equal(35, result.GetImagePoints().Length);
                Assert.Equal(new Point3f(20, 0, 0), result.GetObjectPoints()[1]);
                Assert.Equal(640, view.Image.Width);
                Priv.Call(form, "btAdd_Click", null, EventArgs.Empty);
                ShowFrame(form, Render.Poses.Length); // no board
                Assert.True(Priv.Get<CalibPatternDetector.Result>(form, "_crrResult").IsEmpty);
                Priv.Call(form, "btAdd_Click", null, EventArgs.Empty);
                Assert.Equal(new object[] { "Sample_1" }, samples.Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void DetectorSettingsComeBackFromTheRegistryAtStart()
        {
            using (var form = new FormCalib())
            {
                var detector = Priv.Get<CalibPatternDetector>(form, "_detector");
                detector.Columns = 9;
                Registry.SetValue("Detector", JsonUtils.ToJson(detector).CBOR);
            }
            try
            {
                using (var form = new FormCalib()) Assert.Equal(9, Priv.Get<CalibPatternDetector>(form, "_detector").Columns);
            }
            finally
            {
                Registry.SetValue("Detector", JsonUtils.ToJson(new CalibPatternDetector()).CBOR);
            }
        }

        [Fact]
        public void AFileThatIsNotAVideoFailsToOpen()
        {
            var path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(path, "not a video");
            var ex = Assert.ThrowsAny<Exception>(() => new VideoCapture(path));
            Assert.Contains("ffprobe", ex.Message);
        }
    }
}
