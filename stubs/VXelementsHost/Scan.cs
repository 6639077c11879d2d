// Part of the stand-in for the scanning application's API host (see Program.cs): scanning (VXscan and the advanced
// scan). There is no scanner: every scan sees the same object, a 10 mm cube, as one frame taken when the scan starts.
// ShowScanWindow(StartScanning) shows the scan window and starts or stops the scan as asked.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using VXelementsAdvancedScanApi.VXscan;
using VXelementsApi;
using VXelementsApi.Types;
using VXelementsApi.VXscan;

namespace VXelementsHost
{
    class Scan : Remote, IVXelementsAdvancedScan
    {
        readonly Host host;
        readonly HostEvent started = new HostEvent(), stopped = new HostEvent(), changed = new HostEvent(),
            dataReady = new HostEvent(), validate = new HostEvent(), validateLong = new HostEvent(),
            cancel = new HostEvent(), cancelLong = new HostEvent(), arrowUp = new HostEvent(), arrowDown = new HostEvent();
        readonly object sync = new object();
        bool windowVisible, scanning;
        Model model;

        public Scan(Host host)
        {
            this.host = host;
            SurfaceScanEnabled = true;
            ScanWindowSize = new Size(800, 600);
        }

        public VXevent ScanStartedEvent { get { return started; } }
        public VXevent ScanStoppedEvent { get { return stopped; } }
        public VXevent ScanChangedEvent { get { return changed; } }
        public VXevent ScanDataReadyEvent { get { return dataReady; } }
        public VXevent ValidateButtonClickedEvent { get { return validate; } }
        public VXevent ValidateButtonLongClickedEvent { get { return validateLong; } }
        public VXevent CancelButtonClickedEvent { get { return cancel; } }
        public VXevent CancelButtonLongClickedEvent { get { return cancelLong; } }
        public VXevent ArrowUpButtonEvent { get { return arrowUp; } }
        public VXevent ArrowDownButtonEvent { get { return arrowDown; } }

        public bool IsReadyToScan { get { return windowVisible; } }
        public bool IsScanningStarted { get { return scanning; } }
        public bool IsScanAvailable { get { return model != null; } }
        public bool IsSurfaceScanSupported { get { return true; } }
        public bool SurfaceScanEnabled { get; set; }
        public bool IsPointScanSupported { get { return true; } }
        public bool PointScanEnabled { get; set; }
        public bool IsTextureSupported { get { return false; } }
        public ScanMode ScanMode { get; set; }
        public ITriangleModel TriangleModel { get { return model; } }
        public IPointsModel PointsModel { get { return model; } }
        public uint FrameCount { get; private set; }

        public bool IsScanWindowVisible { get { return windowVisible; } }
        public Point ScanWindowLocation { get; set; }
        public Size ScanWindowSize { get; set; }
        public bool IsCalibrationWindowVisible { get; private set; }
        public IPositioningTargets[] Targets { get { return host.Targets; } }

        public void ShowScanWindow()
        {
            windowVisible = true;
        }

        public void ShowScanWindow(bool StartScanning)
        {
            windowVisible = true;
            if (StartScanning)
                StartScan();
            else
                StopScan();
        }

        public void HideScanWindow()
        {
            windowVisible = false;
        }

        public void ShowCalibrationWindow()
        {
            IsCalibrationWindowVisible = true;
        }

        public void StartScan()
        {
            lock (sync)
            {
                if (scanning)
                    return;
                scanning = true;
                model = Model.Cube(10f);
                FrameCount++;
            }
            started.Raise();
            changed.Raise();
        }

        public void StopScan()
        {
            lock (sync)
            {
                if (!scanning)
                    return;
                scanning = false;
            }
            stopped.Raise();
            dataReady.Raise();
        }

        public void ResetScan()
        {
            lock (sync)
            {
                model = null;
                FrameCount = 0;
            }
            changed.Raise();
        }

        /// <summary>Writes the scanned mesh; the stand-in writes the two STL formats.</summary>
        public void SaveTriangleModel(string FileName, FileFormat FileFormat)
        {
            Model m = model;
            if (m == null)
                throw new InvalidOperationException("No scan to save.");
            if (FileFormat == FileFormat.StlAscii)
                File.WriteAllText(FileName, m.ToStlAscii());
            else if (FileFormat == FileFormat.StlBinary)
                File.WriteAllBytes(FileName, m.ToStlBinary());
            else
                throw new NotSupportedException("The VXelements stand-in saves STL only, not " + FileFormat + ".");
        }

        public void ImportScannerConfiguration(string FileName)
        {
            throw new NotSupportedException("The VXelements stand-in has no scanner configuration.");
        }

        public void ExportScannerConfiguration(string FileName)
        {
            throw new NotSupportedException("The VXelements stand-in has no scanner configuration.");
        }

        public void ImportSessionParameters(string FileName)
        {
            throw new NotSupportedException("The VXelements stand-in has no session parameters.");
        }

        public void ExportSessionParameters(string FileName)
        {
            throw new NotSupportedException("The VXelements stand-in has no session parameters.");
        }
    }

    /// <summary>A scanned mesh: vertices with normals and triangles (rows of 3).</summary>
    class Model : Remote, ITriangleModel, IPointsModel
    {
        public float[,] Vertex { get; private set; }
        public float[,] Normal { get; private set; }
        public uint[,] Triangles { get; private set; }
        public float[,] TextureCoordinate { get { return null; } }
        public Bitmap Texture { get { return null; } }

        public static Model Cube(float size)
        {
            float[,] v = new float[8, 3], n = new float[8, 3];
            for (int i = 0; i < 8; i++)
                for (int a = 0; a < 3; a++)
                {
                    v[i, a] = (i >> a & 1) * size;
                    n[i, a] = ((i >> a & 1) * 2 - 1) / (float)Math.Sqrt(3);
                }
            // two triangles a face, counter-clockwise seen from outside
            uint[,] t = {
                { 0, 2, 1 }, { 1, 2, 3 }, { 4, 5, 6 }, { 5, 7, 6 }, { 0, 1, 4 }, { 1, 5, 4 },
                { 2, 6, 3 }, { 3, 6, 7 }, { 0, 4, 2 }, { 2, 4, 6 }, { 1, 3, 5 }, { 3, 7, 5 } };
            return new Model { Vertex = v, Normal = n, Triangles = t };
        }

        float[] Facet(int f)
        {
            float[] p = new float[12];
            for (int c = 0; c < 3; c++)
                for (int a = 0; a < 3; a++)
                    p[3 + c * 3 + a] = Vertex[Triangles[f, c], a];
            float ux = p[6] - p[3], uy = p[7] - p[4], uz = p[8] - p[5], wx = p[9] - p[3], wy = p[10] - p[4], wz = p[11] - p[5];
            float nx = uy * wz - uz * wy, ny = uz * wx - ux * wz, nz = ux * wy - uy * wx;
            float len = (float)Math.Sqrt(nx * nx + ny * ny + nz * nz);
            p[0] = nx / len;
            p[1] = ny / len;
            p[2] = nz / len;
            return p;
        }

        public string ToStlAscii()
        {
            StringBuilder s = new StringBuilder("solid scan\n");
            for (int f = 0; f < Triangles.GetLength(0); f++)
            {
                string[] p = Facet(f).Select(x => x.ToString("R", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                s.AppendFormat("facet normal {0} {1} {2}\n outer loop\n", p[0], p[1], p[2]);
                for (int c = 1; c <= 3; c++)
                    s.AppendFormat("  vertex {0} {1} {2}\n", p[c * 3], p[c * 3 + 1], p[c * 3 + 2]);
                s.Append(" endloop\nendfacet\n");
            }
            return s.Append("endsolid scan\n").ToString();
        }

        public byte[] ToStlBinary()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(new byte[80]);
            w.Write((uint)Triangles.GetLength(0));
            for (int f = 0; f < Triangles.GetLength(0); f++)
            {
                foreach (float x in Facet(f))
                    w.Write(x);
                w.Write((ushort)0);
            }
            return stream.ToArray();
        }
    }
}
