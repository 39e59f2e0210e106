// Stand-in for the maker's LotusAPI library (no registry serves it): video files read through Debian's ffprobe and ffmpeg,
// only the members the programs call.
using System;
using System.Diagnostics;
using Size = System.Drawing.Size;
using System.Globalization;
using System.IO;
using LotusAPI.MV;

namespace LotusAPI.HW
{
    /// <summary>Decodes the frame at FrameIndex as BGR and advances; setting FrameIndex seeks.</summary>
    public class VideoCapture : IDisposable
    {
        readonly string _path;
        Process _ffmpeg = null;
        int _streamIndex = -1;
        int _frameIndex = 0;

        public int FrameCount { get; private set; }
        public double FPS { get; private set; }
        public Size Resolution { get; private set; }

        public VideoCapture(string path)
        {
            _path = path;
            if (!File.Exists(path)) throw new Exception("File does not exist! (" + path + ")");
            var info = Run("ffprobe", $"-v error -select_streams v:0 -count_packets -show_entries stream=width,height,r_frame_rate,nb_read_packets -of csv=p=0 \"{path}\"").Split(',');
            if (info.Length < 4) throw new Exception("Cannot open video file: " + path);
            Resolution = new Size(int.Parse(info[0]), int.Parse(info[1]));
            var rate = info[2].Split('/');
            FPS = double.Parse(rate[0], CultureInfo.InvariantCulture) / (rate.Length > 1 ? double.Parse(rate[1], CultureInfo.InvariantCulture) : 1);
            FrameCount = int.Parse(info[3].Trim());
        }

        public int FrameIndex
        {
            get { return _frameIndex; }
            set { _frameIndex = value; }
        }

        public void SetFramePos(int frame) { FrameIndex = frame; }

        public Image Capture()
        {
            var img = new Image();
            Capture(img);
            return img;
        }

        public void Capture(Image img)
        {
            if (_frameIndex < 0 || _frameIndex >= FrameCount) throw new Exception($"Frame {_frameIndex} is out of the video (0-{FrameCount - 1})");
            if (_ffmpeg == null || _streamIndex != _frameIndex)
            {
                Stop();
                var seek = ((_frameIndex - 0.5) / FPS).ToString("0.######", CultureInfo.InvariantCulture);
                _ffmpeg = Start("ffmpeg", $"-v error {(_frameIndex > 0 ? "-ss " + seek : "")} -i \"{_path}\" -f rawvideo -pix_fmt bgr24 -");
                _streamIndex = _frameIndex;
            }
            img.Create(Resolution.Width, Resolution.Height, 3);
            var stream = _ffmpeg.StandardOutput.BaseStream;
            for (int read = 0, n; read < img.Data.Length; read += n)
            {
                n = stream.Read(img.Data, read, img.Data.Length - read);
                if (n <= 0) { Stop(); throw new Exception($"Cannot read frame {_frameIndex} of {_path}"); }
            }
            _streamIndex = ++_frameIndex;
        }

        void Stop()
        {
            if (_ffmpeg == null) return;
            try { if (!_ffmpeg.HasExited) _ffmpeg.Kill(); } catch (InvalidOperationException) { }
            _ffmpeg.Dispose();
            _ffmpeg = null;
        }

        public void Dispose() { Stop(); }

        static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true });
        }

        static string Run(string file, string args)
        {
            using (var p = Start(file, args))
            {
                var err = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception($"{file} failed: {err.Result.Trim()}");
                return output.Trim();
            }
        }
    }
}
