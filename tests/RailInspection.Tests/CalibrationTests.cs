using System;
using System.Linq;
using LotusAPI;
using LotusAPI.Math;
using LotusAPI.MV;
using RailInspectionCalib;
using Xunit;

namespace RailInspection.Tests
{
    public class CalibrationTests
    {
        static LogCapture Log { get { return LogCapture.Instance; } }

        static void Click(FormCalib form, string handler) { Priv.Call(form, handler, null, EventArgs.Empty); }

        static FormCalib WithSamples(int count, bool laser)
        {
            var form = CalibAppTests.OpenVideo();
            for (int i = 0; i < count; i++)
            {
                CalibAppTests.ShowFrame(form, i);
                Click(form, "btAdd_Click");
            }
            Priv.Get<Abeo.Controls.FlatCheckBox>(form, "ckbLaserCalib").Checked = laser;
            return form;
        }

        /// <summary>The rendered board under eight poses: camera calibrated (📐), then the laser plane (📐 with Laser calib on).</summary>
        static readonly Lazy<FormCalib> Calibrated = new Lazy<FormCalib>(() =>
        {
            var form = WithSamples(Render.Poses.Length, false);
            Click(form, "btCalib_Click");
            Priv.Get<Abeo.Controls.FlatCheckBox>(form, "ckbLaserCalib").Checked = true;
            Click(form, "btCalib_Click");
            return form;
        });

        static CameraModel Camera { get { return Priv.Get<CameraModel>(Calibrated.Value, "_camModel"); } }
        static Plane3f Laser { get { return Priv.Get<Plane3f>(Calibrated.Value, "_laserPlane"); } }

        [Fact]
        public void CalibrationRecoversTheRenderedCamera()
        {
            Assert.NotNull(Calibrated.Value);
            var error = double.Parse(Log.Last("Calibration error: ").Split(':').Last(), System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(error, 0, 0.6);
            Assert.Contains("Info: Calibration succeeded!", Log.Lines);
            Assert.InRange(Camera.Fx, Render.Fx * 0.98, Render.Fx * 1.02);
            Assert.InRange(Camera.Fy, Render.Fy * 0.98, Render.Fy * 1.02);
        }

        /// <summary>3D points on the rendered laser plane, seen through the rendered camera.</summary>
        static Tuple<Point2f[], Point3f[]> LaserTruth()
        {
            var world = Enumerable.Range(-4, 9).Select(i => { double z = 400 + 10 * i, y = -(Render.LaserD + Render.LaserN[2] * z) / Render.LaserN[1]; return new Point3f(12 * i, y, z); }).ToArray();
            var image = world.Select(p => { double x = p.X / p.Z, y = p.Y / p.Z, d = 1 + Render.K1 * (x * x + y * y); return new Point2f(Render.Fx * x * d + Render.Cx, Render.Fy * y * d + Render.Cy); }).ToArray();
            return Tuple.Create(image, world);
        }

        [Fact]
        public void LaserPlaneAndTriangulationMatchTheRenderedOnes()
        {
            Assert.StartsWith("Info: Laser plane: ", Log.Last("Laser plane"));
            double cos = Math.Abs(Laser.A * Render.LaserN[0] + Laser.B * Render.LaserN[1] + Laser.C * Render.LaserN[2]);
            Assert.InRange(Math.Acos(Math.Min(cos, 1)) * 180 / Math.PI, 0, 2);
            var truth = LaserTruth();
            var points = Camera.Triangulate(truth.Item1, Laser);
            for (int i = 0; i < points.Length; i++) Assert.InRange(points[i].Distance(truth.Item2[i]), 0, 1);
        }

        [Fact]
        public void SavedCalibrationFileTriangulatesTheSamePoints()
        {
            var json = new Json();
            Camera.Write(json["CameraModel"]);
            Laser.Write(json["LaserPlane"]);
            var path = System.IO.Path.GetTempFileName();
            Json.WriteToFile(path, json);
            var read = Json.ReadFromFile(path);
            var camera = JsonUtils.Read<CameraModel>(read["CameraModel"]);
            var pts = LaserTruth().Item1;
            var before = Camera.Triangulate(pts, Laser);
            var after = camera.Triangulate(pts, JsonUtils.Read<Plane3f>(read["LaserPlane"]));
            Assert.True(camera.IsCalibrated);
            for (int i = 0; i < pts.Length; i++) Assert.InRange(after[i].Distance(before[i]), 0, 1e-3);
        }

        /// <summary>Largest distance of the board's top edge (dark to light, sub-pixel) from its least-squares line.</summary>
        static double EdgeBow(Image img)
        {
            var gray = img.ToGray();
            var pts = Enumerable.Range(0, 23).Select(k => 100 + 20 * k).Select(u =>
            {
                int v = 1;
                while (gray[u, v] < 120) v++;
                return new Point2f(u, v - 1 + (120.0 - gray[u, v - 1]) / (gray[u, v] - gray[u, v - 1]));
            }).ToArray();
            double mx = pts.Average(p => p.X), my = pts.Average(p => p.Y);
            double slope = pts.Sum(p => (p.X - mx) * (p.Y - my)) / pts.Sum(p => (p.X - mx) * (p.X - mx));
            return pts.Max(p => Math.Abs(p.Y - my - slope * (p.X - mx)));
        }

        [Fact]
        public void UndistortStraightensTheBoardEdge()
        {
            var close = Render.Board(new double[] { 0, 0, 0, 6, 200 }, false);
            Assert.InRange(EdgeBow(close), 1, 10);
            Assert.InRange(EdgeBow(Camera.Undistort(close)), 0, 0.4);
        }

        [Fact]
        public void CalibrationNeedsSixSamplesAndTheLaserNeedsTheCamera()
        {
            using (var form = WithSamples(5, false))
            {
                Click(form, "btCalib_Click");
                Assert.Equal("Error: Insufficient calib sample!", Log.Lines.Last());
                CalibAppTests.ShowFrame(form, 5);
                Click(form, "btAdd_Click");
                Priv.Get<Abeo.Controls.FlatCheckBox>(form, "ckbLaserCalib").Checked = true;
                Click(form, "btCalib_Click");
                Assert.Equal("Error: Please calibrate camera first!", Log.Lines.Last());
                Click(form, "btSave_Click");
                Assert.Equal("Error: Camera is not calibrated", Log.Lines.Last());
            }
        }

        [Fact]
        public void LaserDetectorKeepsThePeaksThatPassItsSettingsAlongTheRegion()
        {
            var img = new Image(200, 100, 1);
            for (int y = 0; y < 100; y++)
                for (int x = 0; x < 200; x++)
                    img[x, y] = (byte)(200 * Math.Exp(-Math.Pow((x - 100.3) / 2, 2)) + 80 * Math.Exp(-Math.Pow((x - 115) / 2, 2)));
            var region = new[] { new RectangleRegion(new Point2f(105, 10), new Point2f(105, 90), 40) };
            var detector = new LaserStripeDetector();
            var bright = detector.Apply(img, region)[0];
            Assert.Equal(81, bright.Length);
            Assert.All(bright, p => Assert.InRange(p.X, 100.2, 100.4));
            Assert.True(bright.Zip(bright.Skip(1), (a, b) => b.Y > a.Y).All(x => x));
            detector.MaxPeakOnly = false;
            Assert.Equal(162, detector.Apply(img, region)[0].Length);
            detector.MinPeakIntensity = 100;
            Assert.Equal(81, detector.Apply(img, region)[0].Length);
        }
    }
}
