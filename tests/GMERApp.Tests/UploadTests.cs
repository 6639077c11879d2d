using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace GMERApp.Tests
{
    // Runs GMERApp.exe as a user does, against the S3 stand-in (stubs/S3) on loopback.
    public class UploadTests : IDisposable
    {
        readonly string work = Path.Combine(Path.GetTempPath(), "gmerapp-" + Guid.NewGuid().ToString("N"));
        readonly string store, registry;
        readonly Process s3;
        readonly string endpoint;

        public UploadTests()
        {
            store = Directory.CreateDirectory(Path.Combine(work, "s3")).FullName;
            registry = Directory.CreateDirectory(Path.Combine(work, "registry")).FullName;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "ScientificComputing.sln")))
                root = Path.GetDirectoryName(root);
            var start = new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "S3", "s3stub.py") + "\" \"" + store + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            s3 = Process.Start(start);
            s3.ErrorDataReceived += (s, e) => { };
            s3.BeginErrorReadLine();
            endpoint = "http://127.0.0.1:" + s3.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            s3.Kill();
            s3.WaitForExit();
            Directory.Delete(work, true);
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GMERApp.log"));
        }

        string Run(params string[] args)
        {
            var start = new ProcessStartInfo("mono", "GMERApp.exe " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            start.EnvironmentVariables["AWS_ENDPOINT_URL"] = endpoint;
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (Process p = Process.Start(start))
            {
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        string NewFile(string name, string text = "scan data")
        {
            string path = Path.Combine(work, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void UploadsTheFileToTheConfiguredBucket()
        {
            Run(NewFile("scan.txt"));
            Assert.Equal("scan data", File.ReadAllText(Path.Combine(store, "syrevex-uploads", "scan.txt")));
        }

        [Fact]
        public void UploadsAFileOver16MbInParts()
        {
            // From 16 MB the SDK's TransferUtility switches to a multipart upload.
            var data = new byte[20 * 1024 * 1024];
            new Random(20).NextBytes(data);
            string file = Path.Combine(work, "scan.stl");
            File.WriteAllBytes(file, data);
            Run(file);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(store, "syrevex-uploads", "scan.stl")));
        }

        [Fact]
        public void UploadsIntoTheSubBucket()
        {
            Run("-b", "syrevex", "-s", "daily", "-f", NewFile("scan.txt"));
            Assert.True(File.Exists(Path.Combine(store, "syrevex-uploads", "daily", "scan.txt")));
        }

        [Fact]
        public void ZipsTheFileBeforeTheUpload()
        {
            string file = NewFile("part.stl", "solid part");
            Run("-z", "true", file);
            // The zip of the first run stays beside the file; the next run zips over it.
            File.WriteAllText(file, "solid part 2");
            Run("-z", "true", file);
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(store, "syrevex-uploads", "part.zip")))
            using (var reader = new StreamReader(zip.GetEntry("part.stl").Open()))
                Assert.Equal("solid part 2", reader.ReadToEnd());
        }

        [Fact]
        public void MarksTheKeyWhenTheEapKeyExistsUnlessTheCheckIsOff()
        {
            Directory.CreateDirectory(Path.Combine(registry, "LocalMachine", "software", "hxgneap"));
            Run(NewFile("a.txt"));
            Run("-e", "false", NewFile("b.txt"));
            Assert.True(File.Exists(Path.Combine(store, "syrevex-uploads", "a(EAP).txt")));
            Assert.True(File.Exists(Path.Combine(store, "syrevex-uploads", "b.txt")));
        }

        [Fact]
        public void RemovesTheFileAfterTheUpload()
        {
            string file = NewFile("scan.txt");
            Run("-r", "true", file);
            Assert.True(File.Exists(Path.Combine(store, "syrevex-uploads", "scan.txt")));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void WritesTheLogFile()
        {
            Run("-l", "true", NewFile("scan.txt"));
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GMERApp.log"));
            Assert.Contains("Key Name : scan.txt", log);
            Assert.Contains("Upload completed", log);
        }

        [Fact]
        public void SaysSoAndUploadsNothingForAMissingFile()
        {
            string output = Run(Path.Combine(work, "missing.txt"));
            Assert.Contains("File is not exist : " + Path.Combine(work, "missing.txt"), output);
            Assert.Empty(Directory.GetFileSystemEntries(store));
        }

        [Theory]
        [InlineData("-b SYREVEX", "Bucket Name : syrevex-uploads")]
        [InlineData("-b other", "Bucket Name : " + "\n")]
        [InlineData("-z TRUE", "Zip uploaded file : true")]
        [InlineData("-r no", "Remove uploaded file : no")]
        [InlineData("-e False", "EAP check : false")]
        public void ParsesTheOptions(string options, string expected)
        {
            string output = Run(options, Path.Combine(work, "missing.txt")).Replace("\r", "");
            Assert.Contains(expected, output);
        }
    }
}
