using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using SelsaVex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelsaVex.Tests
{
    /// <summary>
    /// Runs MelnoFen's calls into SelsaVex against the simulated imager (stubs/Velnonor3DImagerSdk),
    /// which is set through its environment variables.
    /// </summary>
    public class ImagerTests : IDisposable
    {
        private const string Serial = "A0500130200";
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private readonly string _plates;
        private readonly string _files;
        private readonly Velnonor3DImager _scanner;
        private readonly BlockingCollection<object> _events = new BlockingCollection<object>();

        public ImagerTests()
        {
            _plates = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            _files = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Environment.SetEnvironmentVariable("VELNONOR_SERIAL", Serial);
            Environment.SetEnvironmentVariable("VELNONOR_PLATES_DIR", _plates);
            Environment.SetEnvironmentVariable("VELNONOR_WARMUP_MS", "0");
            Environment.SetEnvironmentVariable("VELNONOR_LENS_MM", "16");
            // The handlers MelnoFen's screens attach, each answer queued in arrival order.
            _scanner = new Velnonor3DImager();
            _scanner.ErrorReceived += e => _events.Add(e);
            _scanner.CapabilitiesRecieved += c => _events.Add(c);
            _scanner.AvailableDotPlatesRecieved += p => _events.Add(p);
            _scanner.AddDotPlateFileComplete += ok => _events.Add(ok);
            _scanner.SetRangeIndicatorsComplete += on => _events.Add(on);
            _scanner.BeginCompensationComplete += r => _events.Add(r);
            _scanner.RunCompensationPositionComplete += r => _events.Add(r);
        }

        public void Dispose()
        {
            _scanner.Dispose();
            Directory.Delete(_plates, true);
            Directory.Delete(_files, true);
        }

        private T Next<T>()
        {
            object e;
            Assert.True(_events.TryTake(out e, Wait), "no answer from the imager");
            Assert.IsType<T>(e);
            return (T)e;
        }

        private string Plate(string name, string content = "dots")
        {
            string path = Path.Combine(_files, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// What UserControlMainWindow.ConnectTo asks once connected.
        /// </summary>
        private void Connect(string id = Serial)
        {
            Assert.True(_scanner.Connect(id));
            _scanner.GetCapabilities();
            Assert.Equal(Serial, Next<Velnonor3DImagerCapabilities>().SerialNumber);
            _scanner.AvailableDotPlateDataFiles();
            Next<string[]>();
        }

        private string UploadPlate(string name)
        {
            _scanner.AddDotPlateDataFile(Plate(name));
            Assert.True(Next<bool>());
            return name;
        }

        private VelnonorBeginCompensationResults Begin(string plate, int focalLength)
        {
            _scanner.BeginCompensation(new VelnonorCompensationParameters { DotPlateFilename = plate, CameraFocalLength = focalLength });
            return Next<VelnonorBeginCompensationResults>();
        }

        private VelnonorCompensationResults RunPosition()
        {
            _scanner.RunCompensationPosition();
            return Next<VelnonorCompensationResults>();
        }

        [Fact]
        public void FindsTheImagerAndConnectsToIt()
        {
            var found = new BlockingCollection<Velnonor3DImagerStatus>();
            ImagerFoundDelegate onFound = s => found.Add(s);
            Velnonor3DImager.ImagerFound += onFound;
            try
            {
                Velnonor3DImager.Find3DImagers();
                Velnonor3DImagerStatus imager;
                Assert.True(found.TryTake(out imager, Wait));
                Assert.Equal(Serial, imager.SerialNumber);
                Assert.False(_scanner.Connect("A0600000000"));
                Assert.False(_scanner.IsConnected());
                // The saved LastConnectedID default is a serial prefix ending in '*'.
                Connect("A0500130200*");
                Assert.True(_scanner.IsConnected());
            }
            finally
            {
                Velnonor3DImager.ImagerFound -= onFound;
            }
        }

        [Fact]
        public void StatusTurnsStableAfterWarmUp()
        {
            Environment.SetEnvironmentVariable("VELNONOR_WARMUP_MS", "300");
            var statuses = new BlockingCollection<Velnonor3DImagerStatus>();
            _scanner.ImagerStatusUpdate += s => statuses.Add(s);
            Assert.True(_scanner.Connect(Serial));
            Velnonor3DImagerStatus status;
            Assert.True(statuses.TryTake(out status, Wait));
            Assert.Equal(Serial, status.SerialNumber);
            Assert.False(status.TemperatureStable);
            do
            {
                Assert.True(statuses.TryTake(out status, Wait));
            }
            while (!status.TemperatureStable);
            Assert.Equal(CompStatus.Uncompensated, status.CompensationStatus);
        }

        [Fact]
        public void UploadedPlateIsListed()
        {
            Connect();
            UploadPlate("D123_0001.fdp");
            _scanner.AvailableDotPlateDataFiles();
            Assert.Equal(new[] { "D123_0001.fdp" }, Next<string[]>());
            // A newer file of the same plate replaces it.
            UploadPlate("D123_0002.fdp");
            UploadPlate("E7_0001.fdp");
            _scanner.AvailableDotPlateDataFiles();
            Assert.Equal(new[] { "D123_0002.fdp", "E7_0001.fdp" }, Next<string[]>());
        }

        [Fact]
        public void CompensationRunsEachPositionToSuccess()
        {
            Connect();
            string plate = UploadPlate("D123_0001.fdp");
            // UserControlVersion3Compensation: range indicators for positioning, off, then begin.
            _scanner.SetRangeIndicators(true);
            Assert.True(Next<bool>());
            _scanner.SetRangeIndicators(false);
            Assert.False(Next<bool>());
            var begun = Begin(plate, 16);
            Assert.True(begun.Success);
            Assert.Equal(5, begun.CompensationVersion);
            for (int position = 1; position < 25; position++)
            {
                var step = RunPosition();
                Assert.False(step.Complete);
                Assert.Equal(position, step.Next);
            }
            Assert.Equal(100, RunPosition().Next);
            var done = Next<VelnonorCompensationResults>();
            Assert.True(done.Complete);
            Assert.True(done.Success);
        }

        [Fact]
        public void LivePreviewChainsSnapsOnTheRightImage()
        {
            Connect();
            var images = new BlockingCollection<VelnonorImage>();
            int requests = 1;
            // LiveThreadClass: the first request names all cameras, each right image asks again.
            _scanner.SnapImageRecieved += img =>
            {
                images.Add(img);
                if (img.GetCameraID() == Cameras.Right && ++requests <= 2)
                {
                    _scanner.GetSnapImage(false, 30, 100);
                }
            };
            _scanner.GetSnapImage(false, 30, 100, Cameras.All);
            var seen = new Cameras[4];
            for (int i = 0; i < 4; i++)
            {
                VelnonorImage img;
                Assert.True(images.TryTake(out img, Wait));
                seen[i] = img.GetCameraID();
                using (var bitmap = img.GetBitmap(false))
                {
                    Assert.Equal(640, bitmap.Width);
                    Assert.Equal(480, bitmap.Height);
                    Assert.Equal(153, bitmap.GetPixel(320, 240).R);
                }
            }
            Assert.Equal(new[] { Cameras.Left, Cameras.Right, Cameras.Left, Cameras.Right }, seen);
        }

        [Theory]
        [InlineData(16, 1)]
        [InlineData(8, -1)]
        public void FocalLengthSentDecidesTheFirstPosition(int focalLength, int next)
        {
            Connect();
            Assert.True(Begin(UploadPlate("D123_0001.fdp"), focalLength).Success);
            Assert.Equal(next, RunPosition().Next);
        }

        [Theory]
        [InlineData("unknown plate")]
        [InlineData("no plate")]
        [InlineData("captured while warming up")]
        [InlineData("range lasers left on")]
        [InlineData("not begun")]
        public void CompensationFailurePaths(string fault)
        {
            if (fault == "captured while warming up")
            {
                Environment.SetEnvironmentVariable("VELNONOR_WARMUP_MS", "60000");
            }
            Connect();
            string plate = UploadPlate("D123_0001.fdp");
            if (fault == "unknown plate" || fault == "no plate")
            {
                Assert.False(Begin(fault == "no plate" ? null : "D999_0001.fdp", 16).Success);
                return;
            }
            if (fault == "not begun")
            {
                _scanner.RunCompensationPosition();
                Assert.Equal("No compensation has begun.", Next<string>());
                return;
            }
            Assert.True(Begin(plate, 16).Success);
            if (fault == "range lasers left on")
            {
                _scanner.SetRangeIndicators(true);
                Assert.True(Next<bool>());
                // The position is asked for again until the lasers are off.
                Assert.Equal(0, RunPosition().Next);
                Assert.Equal(0, RunPosition().Next);
                _scanner.SetRangeIndicators(false);
                Assert.False(Next<bool>());
                Assert.Equal(1, RunPosition().Next);
                return;
            }
            for (int position = 1; position < 25; position++)
            {
                RunPosition();
            }
            Assert.Equal(100, RunPosition().Next);
            var done = Next<VelnonorCompensationResults>();
            Assert.True(done.Complete);
            Assert.False(done.Success);
        }

        [Theory]
        [InlineData("")]
        [InlineData(null)]
        public void InvalidPlateFileIsRefused(string content)
        {
            Connect();
            string path = content == null ? Path.Combine(_files, "missing_1.fdp") : Plate("D123_0001.fdp", content);
            _scanner.AddDotPlateDataFile(path);
            Assert.False(Next<bool>());
            _scanner.AvailableDotPlateDataFiles();
            Assert.Empty(Next<string[]>());
        }

        [Fact]
        public void RequestWithoutConnectionReportsAnError()
        {
            _scanner.AvailableDotPlateDataFiles();
            Assert.Equal("The imager is not connected.", Next<string>());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DisposeStopsTheEventsAndMayBeRepeated(bool fromHandler)
        {
            var statuses = new BlockingCollection<Velnonor3DImagerStatus>();
            _scanner.ImagerStatusUpdate += s =>
            {
                if (fromHandler)
                {
                    _scanner.Dispose();
                }
                statuses.Add(s);
            };
            Assert.True(_scanner.Connect(Serial));
            Velnonor3DImagerStatus status;
            Assert.True(statuses.TryTake(out status, Wait));
            _scanner.Dispose();
            _scanner.Dispose();
            while (statuses.TryTake(out status, TimeSpan.FromMilliseconds(100)))
            {
            }
            // The imager reports its status every half second while it runs.
            Assert.False(statuses.TryTake(out status, TimeSpan.FromMilliseconds(1200)));
        }
    }
}
