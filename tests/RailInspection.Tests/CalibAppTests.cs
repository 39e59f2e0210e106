/*
 * Drives the calibration program's window with no user at the keyboard, using reflection: private
 * click handlers are called by name, results are read from private fields, and a timer answers
 * each modal dialog the handler opens. A logger subclass keeps the lines passed to it so tests can
 * check messages. The tests open a rendered video of a board, step the frame slider, and check the
 * detected grid, the drawn pixels, sample add and remove, detector settings kept between forms,
 * and a file that is not a video. Test parallelization is off, so the dialog answering and the
 * shared log are used by one test at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LotusAPI;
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
        /// <summary>
        /// The single instance registers itself in its private constructor, so capture starts only
        /// once something touches Instance.
        /// </summary>
        public static readonly LogCapture Instance = new LogCapture();
        /// <summary>
        /// Each entry is the level, ": " and the message, for example "Error: Insufficient calib
        /// sample!".
        /// </summary>
        public readonly List<string> Lines = new List<string>();
        LogCapture() { Add(this); }
        public override void Write(LogLevel level, string message) { lock (Lines) Lines.Add(level + ": " + message); }
        /// <summary>
        /// Matches with Contains, not StartsWith, and returns the newest matching line, or null
        /// when none matches.
        /// </summary>
        public string Last(string prefix) { lock (Lines) return Lines.LastOrDefault(l => l.Contains(prefix)); }
    }

    /// <summary>
    /// Reflection helpers that reach private handlers and fields, plus pixel counting on rendered
    /// views.
    /// </summary>
    static class Priv
    {
        public static object Call(object o, string name, params object[] args)
        {
            // Looks up an instance method, public or not, by name alone; the wrapper exception
            // from Invoke is unwrapped so the test sees the handler's own exception.
            try { return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }
        /// <summary>
        /// Handlers are called with a null sender and EventArgs.Empty, which fits the (object,
        /// EventArgs) signature.
        /// </summary>
        public static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
        /// <summary>
        /// Reads only non-public instance fields of the object's runtime type; a wrong T fails the
        /// cast.
        /// </summary>
        public static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

        /// <summary>Runs the action and answers each modal window it opens, after edit on a property dialog's object and
        /// with file typed in a file dialog or chosen in a folder dialog (a progress window has no box to answer).</summary>
        public static void Answer(DialogResult result, Action action, Action<object> edit = null, string file = null)
        {
            // A Windows Forms timer ticks on the UI thread, so while the action blocks in a modal
            // dialog, that dialog's message loop still runs the ticks that answer it. Disposing
            // the timer after the action stops any later ticks.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Takes the most recently opened modal form that has a control box, which
                    // leaves out a progress window.
                    var dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.ControlBox);
                    // No dialog is open yet, so this tick waits for the next one.
                    if (dlg == null) return;
                    var grid = dlg.Controls.OfType<PropertyGrid>().FirstOrDefault();
                    // The edit runs on the grid's selected object in the same tick, just before
                    // the dialog is closed.
                    if (grid != null) edit?.Invoke(grid.SelectedObject);
                    var tree = file == null ? null : dlg.Controls.OfType<TreeView>().FirstOrDefault();
                    // The tree view's private parentDialog field leads to the folder dialog, whose
                    // SelectedPath is set to the given path; the dialog is then closed with the
                    // result below.
                    if (tree != null) ((FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).SelectedPath = file;
                    // Only an exact ComboBox in DropDown style counts as the file name box;
                    // without a file no box is looked for.
                    var name = file == null ? null : dlg.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    // Setting DialogResult on a modal form closes it with that value.
                    if (name == null) dlg.DialogResult = result;
                    else
                    {
                        // The path is typed and the accept button pressed, so the file dialog
                        // confirms through its own OK path.
                        name.Text = file;
                        ((Button)dlg.AcceptButton).PerformClick();
                    }
                };
                // The timer starts before the action because the action does not return until the
                // dialog closes.
                timer.Start();
                action();
            }
        }

        /// <summary>Lets the window run while the condition holds, for a minute at most.</summary>
        public static void WaitWhile(Func<bool> condition)
        {
            // Application.DoEvents pumps messages, so timers and animations go on while the test
            // waits.
            var deadline = DateTime.Now.AddMinutes(1);
            while (condition() && DateTime.Now < deadline) Application.DoEvents();
            // Fails the test when the condition still holds after the minute.
            Assert.False(condition());
        }

        /// <summary>
        /// Counts matching pixels one GetPixel call at a time over the whole bitmap.
        /// </summary>
        public static int Pixels(Bitmap bmp, Func<Color, bool> match)
        {
            int n = 0;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    if (match(bmp.GetPixel(x, y))) n++;
            return n;
        }
        /// <summary>
        /// Pure lime (0,255,0) passes; so does any colour with green above 200 and red and blue
        /// below 100.
        /// </summary>
        public static bool Lime(Color c) { return c.G > 200 && c.R < 100 && c.B < 100; }
        public static bool Magenta(Color c) { return c.R > 200 && c.G < 60 && c.B > 200; }
        public static bool Red(Color c) { return c.R > 200 && c.G < 60 && c.B < 60; }
    }

    /// <summary>
    /// Each test opens its own form on the same lazily rendered video.
    /// </summary>
    public class CalibAppTests
    {
        /// <summary>The board under the eight poses, then close to the camera without the laser, then no board.</summary>
        static readonly Lazy<string> PosesVideo = new Lazy<string>(() => Render.Video("poses.mp4", Render.Poses.Select(p => Render.Board(p))
            .Concat(new[] { Render.Board(new double[] { 0, 0, 0, 6, 200 }, false), Render.Board(null) })));
        static LogCapture Log { get { return LogCapture.Instance; } }

        /// <summary>The calibration program with the poses video opened through 📁.</summary>
        internal static FormCalib OpenVideo()
        {
            // Touching the instance runs its constructor, so the logger is registered before the
            // form logs anything.
            GC.KeepAlive(LogCapture.Instance);
            var form = new FormCalib();
            // The load handler's file dialog is answered with the video's path.
            Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btLoad_Click"), file: PosesVideo.Value);
            return form;
        }

        /// <summary>
        /// The handler takes a decimal and reflection does not convert an int, so the frame is cast
        /// first.
        /// </summary>
        internal static void ShowFrame(FormCalib form, int frame) { Priv.Call(form, "vidProgress_ValueChangedEvent", (decimal)frame); }
        internal static Bitmap View(FormCalib form) { return (Bitmap)Priv.Get<Abeo.Controls.Roundable.RoundImageView>(form, "imgview").Image; }
        /// <summary>
        /// The detection result for the frame that is shown now.
        /// </summary>
        static CalibPatternDetector.Result Result(FormCalib form) { return Priv.Get<CalibPatternDetector.Result>(form, "_crrResult"); }

        [Fact]
        public void TheSliderShowsEachFrameWithItsGridUpToTheLastFrame()
        {
            using (var form = OpenVideo())
            {
                ShowFrame(form, 3);
                Assert.Equal(35, Result(form).GetImagePoints().Length);
                Assert.Equal(new Point3f(20, 0, 0), Result(form).GetObjectPoints()[1]);
                // At least ten lime pixels for each of the 35 found points, 350 in all.
                Assert.InRange(Priv.Pixels(View(form), Priv.Lime), 35 * 10, int.MaxValue);
                // The slider's maximum is the last frame, the one rendered with no board, so
                // nothing is found or drawn.
                ShowFrame(form, (int)Priv.Get<Abeo.Controls.FlatProgressBar>(form, "vidProgress").Maximum);
                Assert.True(Result(form).IsEmpty);
                Assert.Equal(0, Priv.Pixels(View(form), Priv.Lime));
            }
        }

        [Fact]
        public void SamplesAreAddedWhereTheGridIsFoundSelectedAndRemovedAfterAConfirmation()
        {
            using (var form = OpenVideo())
            {
                var samples = Priv.Get<Abeo.Controls.FlatListBox>(form, "lbSamples");
                ShowFrame(form, 3);
                var first = Result(form).GetImagePoints()[0];
                // Frames 0 to 7 are the poses, 8 the close board and 9 the frame without a board,
                // so frame 9 adds no sample and only two names appear.
                foreach (var frame in new[] { 3, 9, 5 })
                {
                    ShowFrame(form, frame);
                    Priv.Click(form, "btAdd_Click");
                }
                Assert.Equal(new object[] { "Sample_1", "Sample_2" }, samples.Items.Cast<object>());
                samples.SelectedIndex = 0;
                // Selecting the first sample shows frame 3's points again.
                Assert.Equal(first, Result(form).GetImagePoints()[0]);
                // Answering No keeps the selected sample.
                Priv.Answer(DialogResult.No, () => Priv.Click(form, "btRemove_Click"));
                Assert.Equal(2, samples.Items.Count);
                Priv.Answer(DialogResult.Yes, () => Priv.Click(form, "btRemove_Click"));
                Assert.Equal(new object[] { "Sample_2" }, samples.Items.Cast<object>());
                Priv.Answer(DialogResult.No, () => Priv.Click(form, "btRemoveAll_Click"));
                Assert.Single(samples.Items);
                Priv.Answer(DialogResult.Yes, () => Priv.Click(form, "btRemoveAll_Click"));
                Assert.Empty(samples.Items);
                // Removing all samples also empties the kept images, so names and images stay
                // paired.
                Assert.Empty(Priv.Get<List<LotusAPI.MV.Image>>(form, "_imgs"));
            }
        }

        [Fact]
        public void DetectorSettingsAreKeptForTheNextStartAndCancelLeavesThem()
        {
            using (var form = OpenVideo())
            {
                // The edit to 6 columns is cancelled, and the next check shows that frame 3 is
                // still detected.
                Priv.Answer(DialogResult.Cancel, () => Priv.Click(form, "btDetector_Click"), o => ((CalibPatternDetector)o).Columns = 6);
                ShowFrame(form, 3);
                Assert.False(Result(form).IsEmpty);
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btDetector_Click"), o => ((CalibPatternDetector)o).Columns = 9);
                // After OK with 9 columns the shown frame is detected again and now finds no grid.
                Assert.True(Result(form).IsEmpty);
            }
            try
            {
                // A new form reads 9, so the detector settings are kept beyond one form.
                using (var form = new FormCalib()) Assert.Equal(9, Priv.Get<CalibPatternDetector>(form, "_detector").Columns);
            }
            finally
            {
                // Runs even when the assertion fails, and sets Columns to 7 so later forms read
                // that saved value.
                using (var form = new FormCalib()) Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btDetector_Click"), o => ((CalibPatternDetector)o).Columns = 7);
            }
        }

        [Fact]
        public void AFileThatIsNotAVideoIsLoggedAndTheOpenVideoStays()
        {
            using (var form = OpenVideo())
            {
                var path = Path.Combine(Render.Folder, "text.mp4");
                File.WriteAllText(path, "not a video");
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btLoad_Click"), file: path);
                // The newest line that mentions ffprobe is an error line.
                Assert.StartsWith("Error: ", Log.Last("ffprobe"));
                ShowFrame(form, 3);
                // The earlier video is still loaded, since frame 3 still yields a grid.
                Assert.False(Result(form).IsEmpty);
            }
        }
    }
}
