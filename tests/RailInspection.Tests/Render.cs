// Test inputs made at run time: a dot-grid board under known poses seen by a known pinhole camera, with a red laser plane,
// written as a short MP4 through ffmpeg.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LotusAPI.Math;
using Image = LotusAPI.MV.Image;

namespace RailInspection.Tests
{
    static class Render
    {
        public const int W = 640, H = 480;
        public const double Fx = 800, Fy = 800, Cx = 320, Cy = 240, K1 = -0.1;
        // laser plane n.P + D = 0 in the camera frame (mm)
        public static readonly double[] LaserN = Unit(0, 0.94, 0.34);
        public const double LaserD = -150;

        public static double[] Unit(double x, double y, double z)
        {
            double n = Math.Sqrt(x * x + y * y + z * z);
            return new[] { x / n, y / n, z / n };
        }

        /// <summary>Rotation about x then y (degrees), rows of a 3x3 matrix.</summary>
        static double[,] Rot(double rx, double ry)
        {
            double a = rx * Math.PI / 180, b = ry * Math.PI / 180;
            return new[,] { { Math.Cos(b), Math.Sin(b) * Math.Sin(a), Math.Sin(b) * Math.Cos(a) }, { 0, Math.Cos(a), -Math.Sin(a) }, { -Math.Sin(b), Math.Cos(b) * Math.Sin(a), Math.Cos(b) * Math.Cos(a) } };
        }

        /// <summary>Pixel to the camera ray (x, y, 1) through the true camera.</summary>
        public static double[] Ray(double u, double v)
        {
            double xd = (u - Cx) / Fx, yd = (v - Cy) / Fy, x = xd, y = yd;
            // Inverts the radial distortion by fixed-point iteration: x = xd / (1 + K1·r²), with r
            // taken from the current undistorted estimate.
            for (int i = 0; i < 20; i++) { double d = 1 + K1 * (x * x + y * y); x = xd / d; y = yd / d; }
            return new[] { x, y, 1.0 };
        }

        /// <summary>Distance (mm) between the points of the rendered laser plane seen at two pixels through the true camera.</summary>
        public static double LaserDistance(double u0, double v0, double u1, double v1)
        {
            // Scales each ray by -LaserD / (n·r), i.e. 150 / (n·r), so that the point satisfies
            // n.P + D = 0.
            var p = new[] { Ray(u0, v0), Ray(u1, v1) }.Select(r => r.Select(x => x * -LaserD / (LaserN[0] * r[0] + LaserN[1] * r[1] + LaserN[2] * r[2])).ToArray()).ToArray();
            return Math.Sqrt(Enumerable.Range(0, 3).Sum(k => Math.Pow(p[0][k] - p[1][k], 2)));
        }

        /// <summary>A 7 x 5 grid of 5 mm dots, 20 mm apart, its centre at distance tz; laser on or off; null pose draws no board.</summary>
        public static Image Board(double[] pose, bool laser = true)
        {
            var img = new Image(W, H, 3);
            var r = pose == null ? null : Rot(pose[0], pose[1]);
            // Pose is {rx, ry, x, y, z}. t is the board origin placed so that the grid centre (60,
            // 40) mm lands at (x, y, z).
            var t = pose == null ? null : new[] { pose[2] - r[0, 0] * 60 - r[0, 1] * 40, pose[3] - r[1, 0] * 60 - r[1, 1] * 40, pose[4] - r[2, 0] * 60 - r[2, 1] * 40 };
            for (int v = 0; v < H; v++)
                for (int u = 0; u < W; u++)
                {
                    double[] c = new double[3];
                    // 2x2 supersampling at ±0.25 px, averaged, to antialias dot and laser edges.
                    for (int s = 0; s < 4; s++)
                    {
                        var px = Shade(Ray(u - 0.25 + 0.5 * (s % 2), v - 0.25 + 0.5 * (s / 2)), r, t, laser);
                        for (int k = 0; k < 3; k++) c[k] += px[k] / 4;
                    }
                    // Adding 0.5 rounds to the nearest value, and the clamp keeps the result
                    // within a byte.
                    for (int k = 0; k < 3; k++) img[u, v, k] = (byte)Math.Min(255, c[k] + 0.5);
                }
            return img;
        }

        static double[] Shade(double[] d, double[,] r, double[] t, bool laser)
        {
            if (r == null) return new double[] { 25, 25, 25 };
            // The board normal is the rotation's third column. s is the ray length at which the
            // ray meets the board plane through t.
            double nd = r[0, 2] * d[0] + r[1, 2] * d[1] + r[2, 2] * d[2], nt = r[0, 2] * t[0] + r[1, 2] * t[1] + r[2, 2] * t[2];
            double s = nt / nd;
            var p = new[] { s * d[0] - t[0], s * d[1] - t[1], s * d[2] - t[2] };
            // Board coordinates are R transposed times the offset from the board origin.
            double bx = r[0, 0] * p[0] + r[1, 0] * p[1] + r[2, 0] * p[2], by = r[0, 1] * p[0] + r[1, 1] * p[1] + r[2, 1] * p[2];
            // The board reaches 20 mm beyond the outer dots. Anything past that is background.
            if (bx < -20 || bx > 140 || by < -20 || by > 100) return new double[] { 25, 25, 25 };
            // Offset from the nearest 20 mm grid node.
            double gx = bx - 20 * Math.Round(bx / 20), gy = by - 20 * Math.Round(by / 20);
            // Dots have a 5 mm radius and sit only on nodes 0..120 by 0..80, which gives the 7 x 5
            // grid.
            double albedo = gx * gx + gy * gy < 25 && bx > -10 && bx < 130 && by > -10 && by < 90 ? 0.08 : 0.85;
            // LaserN is a unit vector, so this is the distance in mm to the laser plane. It gives
            // a Gaussian stripe about 3 mm wide.
            double l = laser ? Math.Exp(-Math.Pow((LaserN[0] * s * d[0] + LaserN[1] * s * d[1] + LaserN[2] * s * d[2] + LaserD) / 3, 2)) : 0;
            double[] lc = { 150, 70, 255 };
            var c = new double[3];
            // Dividing by 0.85 makes unlit paper 217 and a fully lit point exactly lc. Channel 2
            // is red in BGR.
            for (int k = 0; k < 3; k++) c[k] = albedo / 0.85 * ((1 - l) * 217 + l * lc[k]);
            return c;
        }

        /// <summary>A red laser profile on a dark background: a base line at y = 330 with a head of height h between x = 250 and 390, moved by shift.</summary>
        public static Image Rail(double h, double shift = 0)
        {
            var pts = new[] { new[] { 40 + shift, 330 }, new[] { 250 + shift, 330 }, new[] { 270 + shift, 330 - h }, new[] { 370 + shift, 330 - h }, new[] { 390 + shift, 330 }, new[] { 600 + shift, 330 } };
            var img = new Image(W, H, 3);
            double[] lc = { 150, 70, 255 };
            for (int v = 0; v < H; v++)
                for (int u = 0; u < W; u++)
                {
                    double d = double.MaxValue;
                    for (int i = 0; i + 1 < pts.Length; i++)
                    {
                        double dx = pts[i + 1][0] - pts[i][0], dy = pts[i + 1][1] - pts[i][1];
                        // Projection onto the segment, clamped to its end points.
                        double t = Math.Max(0, Math.Min(1, ((u - pts[i][0]) * dx + (v - pts[i][1]) * dy) / (dx * dx + dy * dy)));
                        d = Math.Min(d, Math.Sqrt(Math.Pow(u - pts[i][0] - t * dx, 2) + Math.Pow(v - pts[i][1] - t * dy, 2)));
                    }
                    double l = Math.Exp(-d * d / (1.8 * 1.8));
                    for (int k = 0; k < 3; k++) img[u, v, k] = (byte)(20 * (1 - l) + l * lc[k] + 0.5);
                }
            return img;
        }

        /// <summary>This run's folder for the inputs and what the programs save.</summary>
        public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "railtests_" + Process.GetCurrentProcess().Id)).FullName;

        /// <summary>Writes BGR frames as an MP4 (yuv444p keeps the laser's colour).</summary>
        public static string Video(string name, IEnumerable<Image> frames, int fps = 10)
        {
            var path = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // yuv444p avoids chroma subsampling, which would smear the thin red line. Frames must
            // be W x H x 3 bytes.
            using (var ff = Process.Start(new ProcessStartInfo("ffmpeg", $"-y -v error -f rawvideo -pix_fmt bgr24 -s {W}x{H} -r {fps} -i - -c:v libx264 -pix_fmt yuv444p -crf 12 \"{path}\"") { UseShellExecute = false, RedirectStandardInput = true }))
            {
                foreach (var f in frames) ff.StandardInput.BaseStream.Write(f.Data, 0, f.Data.Length);
                // Closing stdin ends the stream. Without this, ffmpeg would wait for more frames
                // and WaitForExit would never return.
                ff.StandardInput.Close();
                ff.WaitForExit();
            }
            return path;
        }

        public static readonly double[][] Poses =
        {
            new double[] { 0, 0, 0, 0, 420 }, new double[] { 25, 0, 10, 0, 400 }, new double[] { -25, 0, -10, 5, 430 },
            new double[] { 0, 30, 5, -5, 410 }, new double[] { 0, -30, -5, 0, 420 }, new double[] { 20, 25, 0, 10, 440 },
            new double[] { -20, -25, 10, -5, 390 }, new double[] { 25, -20, -10, 5, 450 },
        };
    }
}
