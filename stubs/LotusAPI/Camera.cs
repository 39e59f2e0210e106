// Stand-in for the maker's LotusAPI library (no registry serves it): the pinhole camera with radial distortion,
// its calibration from views of a plane board, poses and triangulation, only the members the programs call.
using System;
using System.Drawing;
using System.Linq;
using LotusAPI.Math;
using MathNet.Numerics.LinearAlgebra;

namespace LotusAPI.MV
{
    /// <summary>Pinhole fx, fy, cx, cy with radial k1, k2.</summary>
    public class CameraModel
    {
        public double Fx { get; set; }
        public double Fy { get; set; }
        public double Cx { get; set; }
        public double Cy { get; set; }
        public double K1 { get; set; }
        public double K2 { get; set; }
        public Size Resolution { get; set; }

        public bool IsCalibrated { get { return Fx > 0 && Fy > 0; } }

        static readonly MatrixBuilder<double> M = Matrix<double>.Build;
        static readonly VectorBuilder<double> V = Vector<double>.Build;

        /// <summary>Calibrates from the views' board points and returns the RMS reprojection error in pixels:
        /// closed form from the homographies (zero skew), then all parameters refined by Levenberg-Marquardt.</summary>
        public double Calib(CameraCalibData data)
        {
            int n = data.ImagePoints.Count;
            if (n < 3) throw new Exception("At least 3 views are needed");
            var hs = Enumerable.Range(0, n).Select(i => Geometry.Homography(data.ObjectPoints[i].Select(p => new Point2f(p.X, p.Y)).ToList(), data.ImagePoints[i])).ToArray();
            var vm = M.Dense(2 * n + 1, 6);
            for (int i = 0; i < n; i++)
            {
                vm.SetRow(2 * i, Vij(hs[i], 0, 1));
                vm.SetRow(2 * i + 1, Vij(hs[i], 0, 0) - Vij(hs[i], 1, 1));
            }
            vm[2 * n, 1] = 1; // zero skew
            var b = vm.Svd(true).VT.Row(5);
            if (b[0] < 0) b = -b;
            double v0 = (b[1] * b[3] - b[0] * b[4]) / (b[0] * b[2] - b[1] * b[1]);
            double lambda = b[5] - (b[3] * b[3] + v0 * (b[1] * b[3] - b[0] * b[4])) / b[0];
            Fx = System.Math.Sqrt(lambda / b[0]);
            Fy = System.Math.Sqrt(lambda * b[0] / (b[0] * b[2] - b[1] * b[1]));
            Cx = -b[3] * Fx * Fx / lambda;
            Cy = v0;
            K1 = K2 = 0;

            var p = V.Dense(6 + 6 * n);
            p.SetSubVector(0, 6, Intrinsics);
            for (int i = 0; i < n; i++) p.SetSubVector(6 + 6 * i, 6, PoseVector(PoseFromHomography(K.Inverse() * hs[i])));
            p = Refine(p, q => Enumerable.Range(0, n).SelectMany(i => Residuals(q, q.SubVector(6 + 6 * i, 6), data.ImagePoints[i], data.ObjectPoints[i])).ToArray());
            Intrinsics = p.SubVector(0, 6);
            double sum = 0; int count = 0;
            for (int i = 0; i < n; i++)
            {
                sum += Residuals(p, p.SubVector(6 + 6 * i, 6), data.ImagePoints[i], data.ObjectPoints[i]).Sum(r => r * r);
                count += data.ImagePoints[i].Length;
            }
            return System.Math.Sqrt(sum / count);
        }

        /// <summary>The board pose [R|t] of one view (board to camera frame).</summary>
        public Matrix<double> EstimatePose(Point2f[] image_points, Point3f[] object_points)
        {
            var norm = image_points.Select(Normalize).ToList();
            var h = Geometry.Homography(object_points.Select(o => new Point2f(o.X, o.Y)).ToList(), norm);
            var intr = Intrinsics;
            var pose = Refine(PoseVector(PoseFromHomography(h)), q => Residuals(intr, q, image_points, object_points));
            return PoseMatrix(pose);
        }

        /// <summary>Image points on the board plane of a pose to camera-frame 3D points.</summary>
        public Point3f[] Calc3DPoints(Point2f[] image_points, Matrix<double> pose)
        {
            var n = pose.Column(2);
            var t = pose.Column(3);
            return Triangulate(image_points, new Plane3f { A = n[0], B = n[1], C = n[2], D = -n.DotProduct(t) });
        }

        /// <summary>Image points to 3D points on a plane (camera frame).</summary>
        public Point3f[] Triangulate(Point2f[] image_points, Plane3f plane)
        {
            return image_points.Select(p =>
            {
                var x = Normalize(p);
                double s = -plane.D / (plane.A * x.X + plane.B * x.Y + plane.C);
                return new Point3f(s * x.X, s * x.Y, s);
            }).ToArray();
        }

        public Image Undistort(Image img)
        {
            var dst = new Image(img.Width, img.Height, img.Channels);
            for (int v = 0; v < img.Height; v++)
                for (int u = 0; u < img.Width; u++)
                {
                    var d = Distort((u - Cx) / Fx, (v - Cy) / Fy);
                    double sx = Fx * d.Item1 + Cx, sy = Fy * d.Item2 + Cy;
                    if (sx < 0 || sy < 0 || sx > img.Width - 1 || sy > img.Height - 1) continue;
                    int x0 = (int)sx, y0 = (int)sy, x1 = System.Math.Min(x0 + 1, img.Width - 1), y1 = System.Math.Min(y0 + 1, img.Height - 1);
                    double fx = sx - x0, fy = sy - y0;
                    for (int c = 0; c < img.Channels; c++)
                        dst[u, v, c] = (byte)((1 - fy) * ((1 - fx) * img[x0, y0, c] + fx * img[x1, y0, c]) + fy * ((1 - fx) * img[x0, y1, c] + fx * img[x1, y1, c]) + 0.5);
                }
            return dst;
        }

        public void Write(Json json) { JsonUtils.Write(json, this); }

        public override string ToString() { return $"fx={Fx:0.##}, fy={Fy:0.##}, cx={Cx:0.##}, cy={Cy:0.##}, k1={K1:0.####}, k2={K2:0.####}"; }

        Vector<double> Intrinsics
        {
            get { return V.Dense(new[] { Fx, Fy, Cx, Cy, K1, K2 }); }
            set { Fx = value[0]; Fy = value[1]; Cx = value[2]; Cy = value[3]; K1 = value[4]; K2 = value[5]; }
        }

        Matrix<double> K { get { return M.DenseOfArray(new[,] { { Fx, 0, Cx }, { 0, Fy, Cy }, { 0, 0, 1 } }); } }

        Tuple<double, double> Distort(double x, double y)
        {
            double r2 = x * x + y * y, d = 1 + K1 * r2 + K2 * r2 * r2;
            return Tuple.Create(x * d, y * d);
        }

        /// <summary>Pixel to undistorted normalised image coordinates.</summary>
        Point2f Normalize(Point2f p)
        {
            double xd = (p.X - Cx) / Fx, yd = (p.Y - Cy) / Fy, x = xd, y = yd;
            for (int i = 0; i < 20; i++)
            {
                double r2 = x * x + y * y, d = 1 + K1 * r2 + K2 * r2 * r2;
                x = xd / d; y = yd / d;
            }
            return new Point2f(x, y);
        }

        static double[] Residuals(Vector<double> intr, Vector<double> pose, Point2f[] image_points, Point3f[] object_points)
        {
            var rt = PoseMatrix(pose);
            var res = new double[2 * image_points.Length];
            for (int i = 0; i < image_points.Length; i++)
            {
                var o = object_points[i];
                double xc = rt[0, 0] * o.X + rt[0, 1] * o.Y + rt[0, 2] * o.Z + rt[0, 3];
                double yc = rt[1, 0] * o.X + rt[1, 1] * o.Y + rt[1, 2] * o.Z + rt[1, 3];
                double zc = rt[2, 0] * o.X + rt[2, 1] * o.Y + rt[2, 2] * o.Z + rt[2, 3];
                double x = xc / zc, y = yc / zc, r2 = x * x + y * y, d = 1 + intr[4] * r2 + intr[5] * r2 * r2;
                res[2 * i] = intr[0] * x * d + intr[2] - image_points[i].X;
                res[2 * i + 1] = intr[1] * y * d + intr[3] - image_points[i].Y;
            }
            return res;
        }

        /// <summary>Levenberg-Marquardt on a numeric Jacobian.</summary>
        static Vector<double> Refine(Vector<double> p, Func<Vector<double>, double[]> residuals)
        {
            var r = V.Dense(residuals(p));
            double cost = r.DotProduct(r), mu = 1e-3;
            for (int iter = 0; iter < 100; iter++)
            {
                var j = M.Dense(r.Count, p.Count);
                for (int k = 0; k < p.Count; k++)
                {
                    var q = p.Clone();
                    double step = 1e-6 * System.Math.Max(System.Math.Abs(p[k]), 1e-2);
                    q[k] += step;
                    j.SetColumn(k, (V.Dense(residuals(q)) - r) / step);
                }
                var jtj = j.TransposeThisAndMultiply(j);
                var g = j.TransposeThisAndMultiply(r);
                bool improved = false;
                while (mu < 1e10)
                {
                    var a = jtj + M.DenseDiagonal(p.Count, p.Count, k => mu * System.Math.Max(jtj[k, k], 1e-12));
                    var np = p - a.Solve(g);
                    var nr = V.Dense(residuals(np));
                    double ncost = nr.DotProduct(nr);
                    if (ncost < cost)
                    {
                        improved = cost - ncost > 1e-12 * cost;
                        p = np; r = nr; cost = ncost; mu = System.Math.Max(mu / 10, 1e-12);
                        break;
                    }
                    mu *= 10;
                }
                if (!improved) break;
            }
            return p;
        }

        static Vector<double> Vij(Matrix<double> h, int i, int j)
        {
            return V.Dense(new[] { h[0, i] * h[0, j], h[0, i] * h[1, j] + h[1, i] * h[0, j], h[1, i] * h[1, j],
                h[2, i] * h[0, j] + h[0, i] * h[2, j], h[2, i] * h[1, j] + h[1, i] * h[2, j], h[2, i] * h[2, j] });
        }

        /// <summary>[R|t] from a homography in normalised coordinates, the board in front of the camera.</summary>
        static Matrix<double> PoseFromHomography(Matrix<double> h)
        {
            double s = 1 / h.Column(0).L2Norm();
            if (h[2, 2] * s < 0) s = -s;
            var r1 = h.Column(0) * s;
            var r2 = h.Column(1) * s;
            var r3 = V.Dense(new[] { r1[1] * r2[2] - r1[2] * r2[1], r1[2] * r2[0] - r1[0] * r2[2], r1[0] * r2[1] - r1[1] * r2[0] });
            var svd = M.DenseOfColumnVectors(r1, r2, r3).Svd(true);
            var pose = M.Dense(3, 4);
            pose.SetSubMatrix(0, 0, svd.U * svd.VT);
            pose.SetColumn(3, h.Column(2) * s);
            return pose;
        }

        static Vector<double> PoseVector(Matrix<double> pose)
        {
            double c = System.Math.Min(System.Math.Max((pose[0, 0] + pose[1, 1] + pose[2, 2] - 1) / 2, -1), 1), theta = System.Math.Acos(c);
            double f = theta < 1e-9 ? 0.5 : theta / (2 * System.Math.Sin(theta));
            return V.Dense(new[] { f * (pose[2, 1] - pose[1, 2]), f * (pose[0, 2] - pose[2, 0]), f * (pose[1, 0] - pose[0, 1]), pose[0, 3], pose[1, 3], pose[2, 3] });
        }

        static Matrix<double> PoseMatrix(Vector<double> v)
        {
            double theta = System.Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
            var rot = M.DenseIdentity(3);
            if (theta > 1e-12)
            {
                var k = M.DenseOfArray(new[,] { { 0, -v[2] / theta, v[1] / theta }, { v[2] / theta, 0, -v[0] / theta }, { -v[1] / theta, v[0] / theta, 0 } });
                rot = rot + k * System.Math.Sin(theta) + k * k * (1 - System.Math.Cos(theta));
            }
            var pose = M.Dense(3, 4);
            pose.SetSubMatrix(0, 0, rot);
            pose[0, 3] = v[3]; pose[1, 3] = v[4]; pose[2, 3] = v[5];
            return pose;
        }
    }
}
