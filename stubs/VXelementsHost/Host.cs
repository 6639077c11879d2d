// Part of the stand-in for the scanning application's API host (see Program.cs): the object served at
// ipc://VXelementsApiChannel/VXelementsObject, its events, positioning targets and poses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using VXelementsAdvancedScanApi.VXscan;
using VXelementsApi;
using VXelementsApi.Types;
using VXelementsApi.VXprobe;
using VXelementsApi.VXshot;
using VXelementsApi.VXtrack;

namespace VXelementsHost
{
    /// <summary>An object handed to clients by reference; it lives as long as the host.</summary>
    class Remote : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>The invokers that clients added to one event; Raise calls each of them back over its client's channel.</summary>
    class EventSource<T> : Remote, VXeventBase<T>
    {
        readonly List<T> invokers = new List<T>();

        public void AddEvent(T Event)
        {
            lock (invokers)
                invokers.Add(Event);
        }

        public void RemoveEvent(T Event)
        {
            lock (invokers)
                invokers.Remove(Event);
        }

        public void Raise(Action<T> call)
        {
            T[] all;
            lock (invokers)
                all = invokers.ToArray();
            foreach (T invoker in all)
                call(invoker);
        }
    }

    class HostEvent : EventSource<VXeventInvoker>, VXevent
    {
        public void Raise()
        {
            Raise(invoker => invoker.op_FunctionCall());
        }
    }

    class SingleProbingEvent : EventSource<SingleProbingMeasurementEventInvoker>, SingleProbingMeasurementEvent
    {
    }

    class MultipleProbingEvent : EventSource<MultipleProbingMeasurementsEventInvoker>, MultipleProbingMeasurementsEvent
    {
    }

    /// <summary>The application: capabilities, sub-systems, positioning targets and GUI settings.</summary>
    class Host : Remote, VXelementsAdvancedScanApi.IVXelements
    {
        public readonly ManualResetEvent ExitRequested = new ManualResetEvent(false);
        readonly int apiVersion;
        readonly List<Target> targets = new List<Target>();
        readonly Dictionary<IVXelements.GuiProperty, int> gui = new Dictionary<IVXelements.GuiProperty, int>();
        readonly Dictionary<IVXelements.DisplayOptions, int> display = new Dictionary<IVXelements.DisplayOptions, int>();
        readonly Scan scan;
        readonly Probe probe;
        readonly Shot shot;
        readonly Tracker tracker = new Tracker();
        readonly RemoteControl remote = new RemoteControl();
        readonly Track track = new Track();
        readonly TypesFactory factory = new TypesFactory();

        public Host(int apiVersion)
        {
            this.apiVersion = apiVersion;
            scan = new Scan(this);
            probe = new Probe(this);
            shot = new Shot(this);
        }

        public int ExecutingApiVersion { get { return apiVersion; } }
        public bool IsScanningSupported { get { return true; } }
        public bool IsProbingSupported { get { return true; } }
        public bool IsShootingSupported { get { return true; } }
        public bool IsTrackingSupported { get { return true; } }

        public VXelementsApi.Tracker.ITracker Tracker { get { return tracker; } }
        public VXelementsApi.VXscan.IVXscan VXscan { get { return scan; } }
        public IVXelementsAdvancedScan VXelementsAdvancedScan { get { return scan; } }
        public IVXprobe VXprobe { get { return probe; } }
        public IVXshot VXshot { get { return shot; } }
        public IVXtrack VXtrack { get { return track; } }
        public VXelementsApi.VXremote.IVXremote VXremote { get { return remote; } }
        public ITypesFactory TypesFactory { get { return factory; } }
        public IVXelements.NavigationMode ViewerNavigationMode { get; set; }

        internal List<Target> TargetList
        {
            get
            {
                lock (targets)
                    return new List<Target>(targets);
            }
        }

        public IPositioningTargets[] Targets { get { return TargetList.Cast<IPositioningTargets>().ToArray(); } }

        public ICodedTarget[] CodedTargets
        {
            get { return TargetList.Where(t => t.Code != 0).Select(t => (ICodedTarget)new CodedTarget(t)).ToArray(); }
        }

        public void OpenPositioningTargets(string FileName)
        {
            List<Target> read = ReadTargets(FileName);
            lock (targets)
            {
                targets.Clear();
                targets.AddRange(read);
            }
            shot.ModelChanged.Raise();
        }

        /// <summary>One target a line: X Y Z NX NY NZ Code (invariant culture).</summary>
        public void SavePositioningTargets(string FileName)
        {
            File.WriteAllLines(FileName, TargetList.Select(t => string.Join(" ",
                new object[] { t.Center.X, t.Center.Y, t.Center.Z, t.Normal.X, t.Normal.Y, t.Normal.Z, t.Code }
                    .Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))));
        }

        internal static List<Target> ReadTargets(string FileName)
        {
            List<Target> read = new List<Target>();
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 7)
                    continue;
                float[] v = f.Take(6).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                read.Add(new Target(new Point3dFloat(v[0], v[1], v[2]), new Point3dFloat(v[3], v[4], v[5]),
                    int.Parse(f[6], CultureInfo.InvariantCulture)));
            }
            return read;
        }

        public void Exit()
        {
            ExitRequested.Set();
        }

        public void SetGuiProperty(IVXelements.GuiProperty Name, int Value)
        {
            lock (gui)
                gui[Name] = Value;
        }

        public int GetGuiProperty(IVXelements.GuiProperty Name)
        {
            lock (gui)
                return gui.TryGetValue(Name, out int value) ? value : 0;
        }

        public void SetDisplayOptions(IVXelements.DisplayOptions Option, int Value)
        {
            lock (display)
                display[Option] = Value;
        }

        public int GetDisplayOptions(IVXelements.DisplayOptions Option)
        {
            lock (display)
                return display.TryGetValue(Option, out int value) ? value : 0;
        }

        public void ExportCalibrationJournal(string FileName)
        {
            throw new NotSupportedException("The VXelements stand-in keeps no calibration journal.");
        }

        public void DeleteCalibrationJournal()
        {
            throw new NotSupportedException("The VXelements stand-in keeps no calibration journal.");
        }
    }

    class Target : Remote, IPositioningTargets
    {
        public Target(Point3dFloat center, Point3dFloat normal, int code)
        {
            Center = center;
            Normal = normal;
            Code = code;
        }

        public Point3dFloat Center { get; set; }
        public Point3dFloat Normal { get; set; }
        public int Code { get; private set; }
    }

    class CodedTarget : Remote, ICodedTarget
    {
        readonly Target target;

        public CodedTarget(Target target)
        {
            this.target = target;
        }

        public int Code { get { return target.Code; } }
        public IPose3d Pose
        {
            get { return new Pose3d(new double[] { 1, 0, 0, target.Center.X, 0, 1, 0, target.Center.Y, 0, 0, 1, target.Center.Z, 0, 0, 0, 1 }); }
        }
    }

    /// <summary>A rigid transformation, Pose being its 4x4 matrix in row order; Rotation gives its X, Y, Z angles in radians.</summary>
    class Pose3d : Remote, IPose3d
    {
        readonly double[] m;

        public Pose3d(double[] pose)
        {
            m = pose;
        }

        public double[] Pose { get { return (double[])m.Clone(); } }
        public bool Valid { get { return m != null && m.Length == 16; } }
        public Point3dDouble Translation { get { return new Point3dDouble(m[3], m[7], m[11]); } }
        public Point3dDouble Rotation
        {
            get { return new Point3dDouble(Math.Atan2(m[9], m[10]), Math.Asin(-m[8]), Math.Atan2(m[4], m[0])); }
        }

        public Point3dDouble RotatePoint(ref Point3dDouble p)
        {
            return new Point3dDouble(m[0] * p.X + m[1] * p.Y + m[2] * p.Z, m[4] * p.X + m[5] * p.Y + m[6] * p.Z,
                m[8] * p.X + m[9] * p.Y + m[10] * p.Z);
        }

        public Point3dDouble TransformPoint(ref Point3dDouble p)
        {
            Point3dDouble r = RotatePoint(ref p);
            return new Point3dDouble(r.X + m[3], r.Y + m[7], r.Z + m[11]);
        }

        public Point3dDouble InverseTransformPoint(ref Point3dDouble p)
        {
            double x = p.X - m[3], y = p.Y - m[7], z = p.Z - m[11];
            return new Point3dDouble(m[0] * x + m[4] * y + m[8] * z, m[1] * x + m[5] * y + m[9] * z,
                m[2] * x + m[6] * y + m[10] * z);
        }
    }

    class TypesFactory : Remote, ITypesFactory
    {
        public IPose3d CreatePose3d(double[] Pose)
        {
            return new Pose3d(Pose);
        }
    }
}
