/*
 * Calibrates the camera and then the laser plane from samples of the rendered poses video, and
 * checks the results against the render's known focal lengths, distortion and laser plane. One
 * lazily built form is shared by the tests: a sample from each pose, a camera calibration, then a
 * second calibration with laser calibration checked. The saved calibration file comes from that
 * same form and is loaded into a project object to check that it triangulates alike. Tests that
 * change a check box on the shared form set it back. One test uses its own form to check the
 * messages when too few samples are given or the steps come out of order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.Math;
using LotusAPI.MV;
using RailInspectionCalib;
using WELDEFEN.App.RailInspect;
using Xunit;

namespace RailInspection.Tests
{
    public class CalibrationTests
    {
        static LogCapture Log { get { return LogCapture.Instance; } }

        /// <summary>
        /// Adds frames 0 to count − 1, which are the pose frames while count is at most eight.
        /// </summary>
        static FormCalib WithSamples(int count)
        {
            var form = CalibAppTests.OpenVideo();
            for (int i = 0; i < count; i++)
            {
                CalibAppTests.ShowFrame(form, i);
                Priv.Click(form, "btAdd_Click");
            }
            return form;
        }

        static Abeo.Controls.FlatCheckBox LaserCalib(FormCalib form) { return Priv.Get<Abeo.Controls.FlatCheckBox>(form, "ckbLaserCalib"); }

        /// <summary>The rendered board under eight poses: camera calibrated (📐), then the laser plane (📐 with Laser calib on).</summary>
        static readonly Lazy<FormCalib> Calibrated = new Lazy<FormCalib>(() =>
        {
            // One sample per pose, eight in all, above the six that calibration needs.
            var form = WithSamples(Render.Poses.Length);
            Priv.Click(form, "btCalib_Click");
            LaserCalib(form).Checked = true;
            // The second click, with laser calibration checked, fits the laser plane using the
            // camera found by the first.
            Priv.Click(form, "btCalib_Click");
            return form;
        });

        /// <summary>The calibration file that 💾 saves.</summary>
        internal static readonly Lazy<string> CalibFile = new Lazy<string>(() =>
        {
            var form = Calibrated.Value;
            var path = Path.Combine(Render.Folder, "calib.json");
            Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btSave_Click"), file: path);
            return path;
        });

        /// <summary>
        /// Both read private fields of the shared form, so they build it on first use.
        /// </summary>
        static CameraModel Camera { get { return Priv.Get<CameraModel>(Calibrated.Value, "_camModel"); } }
        static Plane3f Laser { get { return Priv.Get<Plane3f>(Calibrated.Value, "_laserPlane"); } }

        [Fact]
        public void CalibrationRecoversTheRenderedCamera()
        {
            Assert.NotNull(Calibrated.Value);
            // Takes the text after the last colon of the newest "Calibration error: " line; with
            // invariant culture "0.42" parses in any locale, and double.Parse allows the leading
            // space.
            var error = double.Parse(Log.Last("Calibration error: ").Split(':').Last(), System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(error, 0, 0.6);
            Assert.Contains("Info: Calibration succeeded!", Log.Lines);
            // Within 2 % of the rendered focal lengths.
            Assert.InRange(Camera.Fx, Render.Fx * 0.98, Render.Fx * 1.02);
            Assert.InRange(Camera.Fy, Render.Fy * 0.98, Render.Fy * 1.02);
        }

        /// <summary>3D points on the rendered laser plane, seen through the rendered camera.</summary>
        static Tuple<Point2f[], Point3f[]> LaserTruth()
        {
            // Nine points for i from −4 to 4: x = 12i, z from 360 to 440 in steps of 10, and y =
            // −(LaserD + LaserN[2]·z) / LaserN[1]; for i = 0 that is z = 400 and x = 0.
            var world = Enumerable.Range(-4, 9).Select(i => { double z = 400 + 10 * i, y = -(Render.LaserD + Render.LaserN[2] * z) / Render.LaserN[1]; return new Point3f(12 * i, y, z); }).ToArray();
            // Projects each point with a pinhole and one radial term: with x = X/Z and y = Y/Z,
            // both are scaled by 1 + K1·(x² + y²), then by Fx or Fy, and offset by Cx or Cy.
            var image = world.Select(p => { double x = p.X / p.Z, y = p.Y / p.Z, d = 1 + Render.K1 * (x * x + y * y); return new Point2f(Render.Fx * x * d + Render.Cx, Render.Fy * y * d + Render.Cy); }).ToArray();
            return Tuple.Create(image, world);
        }

        [Fact]
        public void TheLaserIsDrawnAndItsPlaneAndTriangulationMatchTheRenderedOnes()
        {
            var form = Calibrated.Value;
            CalibAppTests.ShowFrame(form, 0);
            // Frame 0 is counted twice, with laser calibration on and then off; the laser line
            // accounts for at least 200 more magenta pixels.
            int laser = Priv.Pixels(CalibAppTests.View(form), Priv.Magenta);
            LaserCalib(form).Checked = false;
            int grid = Priv.Pixels(CalibAppTests.View(form), Priv.Magenta);
            LaserCalib(form).Checked = true;
            Assert.InRange(laser - grid, 200, int.MaxValue);

            Assert.StartsWith("Info: Laser plane: ", Log.Last("Laser plane"));
            // The absolute dot product of the two normals is the cosine of the angle between the
            // planes, whichever way either normal points.
            double cos = Math.Abs(Laser.A * Render.LaserN[0] + Laser.B * Render.LaserN[1] + Laser.C * Render.LaserN[2]);
            // Clamping to 1 keeps Acos from getting a value just above 1 through rounding, which
            // would give NaN.
            Assert.InRange(Math.Acos(Math.Min(cos, 1)) * 180 / Math.PI, 0, 2);
            var truth = LaserTruth();
            var points = Camera.Triangulate(truth.Item1, Laser);
            // Each triangulated point must lie within 1 unit of the point it was projected from.
            for (int i = 0; i < points.Length; i++) Assert.InRange(points[i].Distance(truth.Item2[i]), 0, 1);
        }

        [Fact]
        public void TheSavedCalibrationFileTriangulatesTheSamePointsInInspectionV2()
        {
            var prj = new ProjectData { CameraCalibrationDataFile = CalibFile.Value };
            // Init loads the calibration file named on the project.
            prj.Init();
            Assert.True(prj.Calibrated);
            var pts = LaserTruth().Item1;
            var before = Camera.Triangulate(pts, Laser);
            var after = prj.CamModel.Triangulate(pts, prj.LaserPlane);
            // The reloaded camera and plane must give the same points to within 0.001.
            for (int i = 0; i < pts.Length; i++) Assert.InRange(after[i].Distance(before[i]), 0, 1e-3);
        }

        /// <summary>Largest distance of the board's top edge (dark to light, sub-pixel) from its least-squares line.</summary>
        static double EdgeBow(Bitmap img)
        {
            // Takes columns u = 100, 120, …, 540 and scans down from row 1 until green reaches
            // 120, then puts the edge at the linear 120 crossing between that row and the one
            // above. For example a = 40 and b = 200 give v − 1 + 80/160 = v − 0.5.
            var pts = Enumerable.Range(0, 23).Select(k => 100 + 20 * k).Select(u =>
            {
                int v = 1;
                while (img.GetPixel(u, v).G < 120) v++;
                int a = img.GetPixel(u, v - 1).G, b = img.GetPixel(u, v).G;
                return new Point2f(u, v - 1 + (120.0 - a) / (b - a));
            }).ToArray();
            double mx = pts.Average(p => p.X), my = pts.Average(p => p.Y);
            double slope = pts.Sum(p => (p.X - mx) * (p.Y - my)) / pts.Sum(p => (p.X - mx) * (p.X - mx));
            return pts.Max(p => Math.Abs(p.Y - my - slope * (p.X - mx)));
        }

        [Fact]
        public void UndistortStraightensTheBoardEdgeOfTheShownFrame()
        {
            var form = Calibrated.Value;
            var undistort = Priv.Get<Abeo.Controls.Roundable.RoundButton>(form, "ckbUndistort");
            // Frame Poses.Length is the close board without the laser.
            CalibAppTests.ShowFrame(form, Render.Poses.Length);
            try
            {
                // A bow of 1 to 10 pixels before undistortion, and at most 0.4 pixels after it.
                Assert.InRange(EdgeBow(CalibAppTests.View(form)), 1, 10);
                undistort.Checked = true;
                // Checked is set first and then the handler is called, as a real click would do
                // both.
                Priv.Click(form, "ckbUndistort_Click");
                Assert.InRange(EdgeBow(CalibAppTests.View(form)), 0, 0.4);
            }
            finally
            {
                // Set back so the other tests on the shared form see frames that are not
                // undistorted.
                undistort.Checked = false;
            }
        }

        [Fact]
        public void CalibrationNeedsSixSamplesAndTheLaserNeedsTheCamera()
        {
            using (var form = WithSamples(5))
            {
                Priv.Click(form, "btCalib_Click");
                // Five samples are one too few.
                Assert.Equal("Error: Insufficient calib sample!", Log.Lines.Last());
                CalibAppTests.ShowFrame(form, 5);
                Priv.Click(form, "btAdd_Click");
                // With six samples but no camera calibration, the laser calibration is refused.
                LaserCalib(form).Checked = true;
                Priv.Click(form, "btCalib_Click");
                Assert.Equal("Error: Please calibrate camera first!", Log.Lines.Last());
                Priv.Click(form, "btSave_Click");
                Assert.Equal("Error: Camera is not calibrated", Log.Lines.Last());
            }
        }
    }
}
