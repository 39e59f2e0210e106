// Stand-in for the maker's LotusAPI library (no registry serves it): 8-bit images (1 or 3 channels, BGR), only the members the programs call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using LotusAPI.Math;

namespace LotusAPI.MV
{
    public enum SmoothMethod { Gaussian }
    public enum MorphShape { Ellipse, Square }

    public class Image : ICloneable
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int Channels { get; private set; }
        public byte[] Data { get; private set; } = new byte[0];

        public Image() { }
        public Image(int width, int height, int channels) { Create(width, height, channels); }

        public void Create(int width, int height, int channels)
        {
            Width = width; Height = height; Channels = channels;
            if (Data.Length != width * height * channels) Data = new byte[width * height * channels];
        }

        public bool IsEmpty { get { return Data.Length == 0; } }
        public override string ToString() { return $"{Width}x{Height}x{Channels}"; }
        public Size Resolution { get { return new Size(Width, Height); } }

        public object Clone()
        {
            var img = new Image(Width, Height, Channels);
            Buffer.BlockCopy(Data, 0, img.Data, 0, Data.Length);
            return img;
        }

        Image Map(int channels, Action<int, Image> pixel)
        {
            var dst = new Image(Width, Height, channels);
            for (int i = 0; i < Width * Height; i++) pixel(i, dst);
            return dst;
        }

        public Image ToGray()
        {
            if (Channels == 1) return (Image)Clone();
            return Map(1, (i, d) => d.Data[i] = (byte)(0.114 * Data[3 * i] + 0.587 * Data[3 * i + 1] + 0.299 * Data[3 * i + 2] + 0.5));
        }

        public Image ToBGR()
        {
            if (Channels == 3) return (Image)Clone();
            return Map(3, (i, d) => d.Data[3 * i] = d.Data[3 * i + 1] = d.Data[3 * i + 2] = Data[i]);
        }

        /// <summary>HSV with hue 0-180, saturation and value 0-255.</summary>
        public Image ToHSV()
        {
            var bgr = Channels == 3 ? this : ToBGR();
            return Map(3, (i, d) =>
            {
                int b = bgr.Data[3 * i], g = bgr.Data[3 * i + 1], r = bgr.Data[3 * i + 2];
                int max = System.Math.Max(r, System.Math.Max(g, b)), min = System.Math.Min(r, System.Math.Min(g, b)), diff = max - min;
                double h = 0;
                if (diff > 0)
                {
                    if (max == r) h = 60.0 * (g - b) / diff;
                    else if (max == g) h = 120.0 + 60.0 * (b - r) / diff;
                    else h = 240.0 + 60.0 * (r - g) / diff;
                    if (h < 0) h += 360;
                }
                d.Data[3 * i] = (byte)System.Math.Round(h / 2);
                d.Data[3 * i + 1] = (byte)(max == 0 ? 0 : System.Math.Round(255.0 * diff / max));
                d.Data[3 * i + 2] = (byte)max;
            });
        }

        /// <summary>Bilinear resize by a factor.</summary>
        public Image Scale(double factor)
        {
            int w = (int)System.Math.Round(Width * factor), h = (int)System.Math.Round(Height * factor);
            var dst = new Image(w, h, Channels);
            for (int y = 0; y < h; y++)
            {
                double sy = System.Math.Min(System.Math.Max((y + 0.5) / factor - 0.5, 0), Height - 1);
                int y0 = (int)sy, y1 = System.Math.Min(y0 + 1, Height - 1);
                double fy = sy - y0;
                for (int x = 0; x < w; x++)
                {
                    double sx = System.Math.Min(System.Math.Max((x + 0.5) / factor - 0.5, 0), Width - 1);
                    int x0 = (int)sx, x1 = System.Math.Min(x0 + 1, Width - 1);
                    double fx = sx - x0;
                    for (int c = 0; c < Channels; c++)
                    {
                        double v = (1 - fy) * ((1 - fx) * this[x0, y0, c] + fx * this[x1, y0, c]) + fy * ((1 - fx) * this[x0, y1, c] + fx * this[x1, y1, c]);
                        dst.Data[(y * w + x) * Channels + c] = (byte)(v + 0.5);
                    }
                }
            }
            return dst;
        }

        public byte this[int x, int y, int c = 0]
        {
            get { return Data[(y * Width + x) * Channels + c]; }
            set { Data[(y * Width + x) * Channels + c] = value; }
        }

        /// <summary>Gaussian smoothing with a (2 radius + 1) kernel, per channel.</summary>
        public Image Smooth(SmoothMethod method, int radius)
        {
            double sigma = 0.3 * (radius - 1) + 0.8;
            var k = new double[2 * radius + 1];
            for (int i = -radius; i <= radius; i++) k[i + radius] = System.Math.Exp(-i * i / (2 * sigma * sigma));
            double sum = 0; foreach (var v in k) sum += v;
            for (int i = 0; i < k.Length; i++) k[i] /= sum;

            var tmp = new double[Data.Length];
            var dst = new Image(Width, Height, Channels);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    for (int c = 0; c < Channels; c++)
                    {
                        double v = 0;
                        for (int i = -radius; i <= radius; i++) v += k[i + radius] * this[System.Math.Min(System.Math.Max(x + i, 0), Width - 1), y, c];
                        tmp[(y * Width + x) * Channels + c] = v;
                    }
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    for (int c = 0; c < Channels; c++)
                    {
                        double v = 0;
                        for (int i = -radius; i <= radius; i++) v += k[i + radius] * tmp[(System.Math.Min(System.Math.Max(y + i, 0), Height - 1) * Width + x) * Channels + c];
                        dst.Data[(y * Width + x) * Channels + c] = (byte)(v + 0.5);
                    }
            return dst;
        }

        /// <summary>255 where every channel lies within [lower, upper], else 0.</summary>
        public Image InRange(Vector3d lower, Vector3d upper)
        {
            double[] lo = { lower.X, lower.Y, lower.Z }, hi = { upper.X, upper.Y, upper.Z };
            return Map(1, (i, d) =>
            {
                bool inside = true;
                for (int c = 0; c < Channels; c++) inside &= Data[i * Channels + c] >= lo[c] && Data[i * Channels + c] <= hi[c];
                d.Data[i] = (byte)(inside ? 255 : 0);
            });
        }

        public Image Dilate(MorphShape shape, int size) { return Morph(shape, size, true); }
        public Image Erode(MorphShape shape, int size) { return Morph(shape, size, false); }

        /// <summary>Max (dilate) or min (erode) over an ellipse or square element of radius size:
        /// rows of the element's half widths first, then down the columns.</summary>
        Image Morph(MorphShape shape, int size, bool dilate)
        {
            int n = Channels;
            var half = new int[2 * size + 1];
            for (int dy = -size; dy <= size; dy++) half[dy + size] = shape == MorphShape.Square ? size : (int)System.Math.Sqrt(size * size + size - dy * dy);
            var rows = new Dictionary<int, byte[]>();
            foreach (var w in half)
            {
                if (rows.ContainsKey(w)) continue;
                var row = new byte[Data.Length];
                for (int y = 0; y < Height; y++)
                    for (int x = 0; x < Width; x++)
                        for (int c = 0; c < n; c++)
                        {
                            int v = dilate ? 0 : 255, i = y * Width * n + c;
                            for (int xx = System.Math.Max(x - w, 0); xx <= System.Math.Min(x + w, Width - 1); xx++)
                            {
                                int p = Data[i + xx * n];
                                v = dilate ? (p > v ? p : v) : (p < v ? p : v);
                            }
                            row[i + x * n] = (byte)v;
                        }
                rows[w] = row;
            }
            var rowOf = half.Select(w => rows[w]).ToArray();
            var dst = new Image(Width, Height, n);
            for (int y = 0; y < Height; y++)
                for (int i = y * Width * n; i < (y + 1) * Width * n; i++)
                {
                    int v = dilate ? 0 : 255;
                    for (int dy = System.Math.Max(-size, -y); dy <= System.Math.Min(size, Height - 1 - y); dy++)
                    {
                        int p = rowOf[dy + size][i + dy * Width * n];
                        v = dilate ? (p > v ? p : v) : (p < v ? p : v);
                    }
                    dst.Data[i] = (byte)v;
                }
            return dst;
        }

        public static Image operator &(Image a, Image b)
        {
            if (a.Width != b.Width || a.Height != b.Height || a.Channels != b.Channels) throw new ArgumentException("Image sizes differ");
            var dst = new Image(a.Width, a.Height, a.Channels);
            for (int i = 0; i < a.Data.Length; i++) dst.Data[i] = (byte)(a.Data[i] & b.Data[i]);
            return dst;
        }

        public Image[] Split()
        {
            var planes = new Image[Channels];
            for (int c = 0; c < Channels; c++) planes[c] = Map(1, (i, d) => d.Data[i] = Data[i * Channels + c]);
            return planes;
        }

        public void Plot(IEnumerable<Point2f> points, Color color)
        {
            foreach (var p in points)
            {
                int x = (int)System.Math.Round(p.X), y = (int)System.Math.Round(p.Y);
                if (x < 0 || y < 0 || x >= Width || y >= Height) continue;
                SetPixel(x, y, color);
            }
        }

        void SetPixel(int x, int y, Color color)
        {
            if (Channels == 1) { this[x, y] = (byte)(0.114 * color.B + 0.587 * color.G + 0.299 * color.R); return; }
            this[x, y, 0] = color.B; this[x, y, 1] = color.G; this[x, y, 2] = color.R;
        }

        public void DrawLine(Point2f p1, Point2f p2, Color color, int thickness)
        {
            Draw(g => { using (var pen = new Pen(color, thickness)) g.DrawLine(pen, p1.X, p1.Y, p2.X, p2.Y); });
        }

        /// <summary>A circle outline; thickness -1 fills it.</summary>
        public void DrawCircle(Point2f center, float radius, Color color, int thickness)
        {
            Draw(g =>
            {
                if (thickness < 0) using (var brush = new SolidBrush(color)) g.FillEllipse(brush, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                else using (var pen = new Pen(color, thickness)) g.DrawEllipse(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
            });
        }

        public void DrawText(string text, int size, Point2f position, Color color)
        {
            Draw(g =>
            {
                using (var font = new Font(FontFamily.GenericSansSerif, System.Math.Max(size, 1), GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(color)) g.DrawString(text, font, brush, position.X, position.Y);
            });
        }

        internal void Draw(Action<Graphics> draw)
        {
            using (var bmp = ToBitmap())
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    draw(g);
                }
                var img = FromBitmap(bmp);
                Data = Channels == 1 ? img.ToGray().Data : img.Data;
            }
        }

        /// <summary>A 24-bit Bitmap for display.</summary>
        public Bitmap ToBitmap()
        {
            var bgr = Channels == 3 ? this : ToBGR();
            var bmp = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            var bd = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            for (int y = 0; y < Height; y++) Marshal.Copy(bgr.Data, y * Width * 3, bd.Scan0 + y * bd.Stride, Width * 3);
            bmp.UnlockBits(bd);
            return bmp;
        }

        public static Image FromBitmap(Bitmap bitmap)
        {
            using (var bmp = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format24bppRgb))
            {
                var img = new Image(bmp.Width, bmp.Height, 3);
                var bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < img.Height; y++) Marshal.Copy(bd.Scan0 + y * bd.Stride, img.Data, y * img.Width * 3, img.Width * 3);
                bmp.UnlockBits(bd);
                return img;
            }
        }

        public static Image FromFile(string path)
        {
            if (!System.IO.File.Exists(path)) throw new System.IO.FileNotFoundException("File does not exist! (" + path + ")");
            using (var bmp = new Bitmap(path)) return FromBitmap(bmp);
        }
    }
}
