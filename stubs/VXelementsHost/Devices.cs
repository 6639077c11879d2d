// Part of the stand-in for the scanning application's API host (see Program.cs): probing, photogrammetry, the tracker
// and remote control. There is no device: the probe, the camera and the tracker see the positioning targets exactly
// where the target file puts them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using VXelementsApi;
using VXelementsApi.Tracker;
using VXelementsApi.Types;
using VXelementsApi.VXprobe;
using VXelementsApi.VXremote;
using VXelementsApi.VXshot;
using VXelementsApi.VXtrack;

namespace VXelementsHost
{
    class ProbeInformation : Remote, IProbeInformation
    {
        public string Name { get; set; }
        public float Diameter { get; set; }
        public bool IsBent { get; set; }
        public bool IsCalibrated { get; set; }
    }

    /// <summary>The probes and optical probing: MeasureAllOpticalTargets measures each positioning target in turn.</summary>
    class Probe : Remote, IVXprobe
    {
        readonly Host host;
        readonly List<ProbeInformation> probes = new List<ProbeInformation>();
        readonly HostEvent activeChanged = new HostEvent(), probesChanged = new HostEvent(), statusChanged = new HostEvent(),
            positionChanged = new HostEvent(), validate = new HostEvent(), validateLong = new HostEvent(),
            cancel = new HostEvent(), cancelLong = new HostEvent(), arrowUp = new HostEvent(), arrowDown = new HostEvent();
        readonly SingleProbingEvent single = new SingleProbingEvent();
        readonly MultipleProbingEvent multiple = new MultipleProbingEvent();
        ProbeInformation active;

        public Probe(Host host)
        {
            this.host = host;
        }

        public VXevent ActiveProbeChangedEvent { get { return activeChanged; } }
        public VXevent ProbesChangedEvent { get { return probesChanged; } }
        public VXevent StatusChangedEvent { get { return statusChanged; } }
        public VXevent ProbePositionChangedEvent { get { return positionChanged; } }
        public SingleProbingMeasurementEvent SingleProbingMeasurementEvent { get { return single; } }
        public MultipleProbingMeasurementsEvent MultipleProbingMeasurementsEvent { get { return multiple; } }
        public VXevent ValidateButtonClickedEvent { get { return validate; } }
        public VXevent ValidateButtonLongClickedEvent { get { return validateLong; } }
        public VXevent CancelButtonClickedEvent { get { return cancel; } }
        public VXevent CancelButtonLongClickedEvent { get { return cancelLong; } }
        public VXevent ArrowUpButtonEvent { get { return arrowUp; } }
        public VXevent ArrowDownButtonEvent { get { return arrowDown; } }

        public bool IsProbeReady { get { return active != null && active.IsCalibrated; } }
        public bool IsProbeVisible { get { return active != null; } }
        public bool ToggleProbingModeWithProbe { get; set; }
        public Point3dFloat CurrentProbePosition { get; private set; }
        public Point3dFloat CurrentProbeDirection { get; private set; }
        public IProbeInformation ActiveProbe { get { return active; } }
        public bool IsAutomaticProbeDetectionSupported { get { return false; } }

        public IProbeInformation[] Probes
        {
            get
            {
                lock (probes)
                    return probes.Cast<IProbeInformation>().ToArray();
            }
        }

        ProbeInformation Find(string name)
        {
            lock (probes)
                return probes.FirstOrDefault(p => p.Name == name) ?? throw new ArgumentException("No probe named " + name + ".");
        }

        public void ActivateProbe(string ProbeName)
        {
            active = Find(ProbeName);
            activeChanged.Raise();
        }

        public void CalibrateProbe()
        {
            if (active == null)
                throw new InvalidOperationException("No active probe.");
            active.IsCalibrated = true;
            statusChanged.Raise();
        }

        public void AddProbe(string ProbeName, float Diameter, bool IsBent)
        {
            lock (probes)
                probes.Add(new ProbeInformation { Name = ProbeName, Diameter = Diameter, IsBent = IsBent });
            probesChanged.Raise();
        }

        public void RenameProbe(string CurrentProbeName, string NewProbeName)
        {
            Find(CurrentProbeName).Name = NewProbeName;
            probesChanged.Raise();
        }

        public void RemoveProbe(string ProbeName)
        {
            ProbeInformation probe = Find(ProbeName);
            lock (probes)
                probes.Remove(probe);
            if (active == probe)
                active = null;
            probesChanged.Raise();
        }

        public void MeasureAllOpticalTargets()
        {
            List<Target> targets = host.TargetList;
            float[,] positions = new float[targets.Count, 3], directions = new float[targets.Count, 3];
            for (int i = 0; i < targets.Count; i++)
            {
                Point3dFloat position = targets[i].Center, direction = targets[i].Normal;
                CurrentProbePosition = position;
                CurrentProbeDirection = direction;
                for (int a = 0; a < 3; a++)
                {
                    positions[i, a] = position[a];
                    directions[i, a] = direction[a];
                }
                positionChanged.Raise();
                single.Raise(invoker => invoker.op_FunctionCall(position, direction, MeasureMode.OpticalProbing));
            }
            multiple.Raise(invoker => invoker.op_FunctionCall(positions, directions, MeasureMode.OpticalProbing));
        }
    }

    /// <summary>Photogrammetry: the shooting window; its model is the positioning targets.</summary>
    class Shot : Remote, IVXshot
    {
        readonly Host host;
        readonly HostEvent started = new HostEvent(), stopped = new HostEvent();
        public readonly HostEvent ModelChanged = new HostEvent();

        public Shot(Host host)
        {
            this.host = host;
        }

        public VXevent ShootingStartedEvent { get { return started; } }
        public VXevent ShootingStoppedEvent { get { return stopped; } }
        public VXevent ModelChangedEvent { get { return ModelChanged; } }
        public bool IsShootingStarted { get; private set; }
        public Point3dFloat[] Targets { get { return host.TargetList.Select(t => t.Center).ToArray(); } }
        public ICodedTarget[] CodedTargets { get { return host.CodedTargets; } }

        public void ShowShootingWindow()
        {
            IsShootingStarted = true;
            started.Raise();
        }
    }

    /// <summary>The tracker: calibration, target detection, and alignment on imported reference targets.</summary>
    class Tracker : Remote, ITracker
    {
        readonly HostEvent poseChanged = new HostEvent(), detectStarted = new HostEvent(), detectStopped = new HostEvent();
        List<Target> reference = new List<Target>();
        IPose3d pose;

        public VXevent TrackerPoseChangedEvent { get { return poseChanged; } }
        public VXevent DetectTargetStartedEvent { get { return detectStarted; } }
        public VXevent DetectTargetStoppedEvent { get { return detectStopped; } }
        public bool IsReady { get { return true; } }
        public bool IsCalibrationPossible { get { return true; } }
        public bool IsTrackerPoseAvailable { get { return pose != null; } }
        public string Status { get { return LastCalibrationDate == DateTime.MinValue ? "Not calibrated" : "Calibrated"; } }
        public Color StatusColor { get { return LastCalibrationDate == DateTime.MinValue ? Color.Orange : Color.Green; } }
        public DateTime LastCalibrationDate { get; private set; }
        public IPose3d TrackerPose { get { return pose; } }
        public ReferencingMode ReferencingMode { get; set; }
        public int ObservedReferenceTargetCount { get; private set; }
        public int ReferenceTargetCount { get { return reference.Count; } }
        public float TrackerVolume { get { return 0f; } }

        public void Calibrate()
        {
            LastCalibrationDate = DateTime.Now;
        }

        public void DetectTargets()
        {
            detectStarted.Raise();
            ObservedReferenceTargetCount = reference.Count;
            detectStopped.Raise();
        }

        public void AutoDetectTargets()
        {
            DetectTargets();
        }

        public void ImportTargetsAndAlign(string FileName)
        {
            reference = Host.ReadTargets(FileName);
            pose = new Pose3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
            poseChanged.Raise();
        }
    }

    class RemoteControl : Remote, IVXremote
    {
        public bool IsAvailable { get { return true; } }
        public bool IsActive { get; private set; }

        public void Enable()
        {
            IsActive = true;
        }

        public void Disable()
        {
            IsActive = false;
        }
    }

    class Track : Remote, IVXtrack
    {
    }
}
