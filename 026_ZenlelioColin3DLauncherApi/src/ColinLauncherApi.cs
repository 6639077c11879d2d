/*
 * Declares a WCF service contract for starting, querying and stopping instances, with the data
 * contracts it exchanges. A client may get an InstanceConfiguration from
 * CreateInstanceConfiguration, adjust it and pass it to StartInstance. StartInstance returns an
 * int, and the other two instance operations take an int instanceId. Only StartInstance and
 * StopInstance declare a typed fault.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Zenlelio.Colin3D.Launcher.Api
{
    /// <summary>
    /// The Guid fixes the interface's COM identity. The contract namespace forms part of each
    /// operation's message action, so client and service must use the same one.
    /// </summary>
    [ServiceContract(Namespace = "http://Zenlelio.com/colin3D/Launcher/2014/07"), Guid("A334C5F2-542A-4CB2-AB78-47BAC229D94B")]
    public interface IColin3DLauncher
    {
        [OperationContract]
        InstanceConfiguration CreateInstanceConfiguration();

        [OperationContract]
        Version GetVersion();

        [OperationContract]
        bool IsInstanceRunning(int instanceId);

        /// <summary>
        /// Failures here can reach clients as FaultException&lt;LauncherFault&gt;, carrying the
        /// fault's message and time.
        /// </summary>
        [OperationContract, FaultContract(typeof(LauncherFault))]
        int StartInstance(InstanceConfiguration configuration);

        [OperationContract, FaultContract(typeof(LauncherFault))]
        void StopInstance(int instanceId);
    }

    /// <summary>
    /// Only properties marked DataMember are serialized, so a new property without the attribute
    /// never crosses the wire.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Launcher/2014/07")]
    public class InstanceConfiguration
    {
        [DataMember]
        public string ConfigDir { get; set; }

        [DataMember]
        public bool HideSplashScreen { get; set; }

        [DataMember]
        public bool HideTaskbarButton { get; set; }

        [DataMember]
        public LogLevel LogLevel { get; set; }

        [DataMember]
        public ViewerOutputMode ViewerOutputMode { get; set; }

        [DataMember]
        public int ServicePort { get; set; }

        [DataMember]
        public bool StartMinimized { get; set; }

        [DataMember]
        public bool TempInstance { get; set; }

        [DataMember]
        public string TempInstanceConfigDir { get; set; }

        [DataMember]
        public bool UnlimitedDebugLogSize { get; set; }

        [DataMember]
        public int UserLevel { get; set; }
    }

    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Launcher/2014/07")]
    public enum ViewerOutputMode
    {
        /// <summary>
        /// EnumMember values serialize by name, so renaming a member breaks compatibility while
        /// reordering does not. Default comes first, so it is the value 0 an unset field holds.
        /// </summary>
        [EnumMember]
        Default,
        [EnumMember]
        Direct3D,
        [EnumMember]
        Bitmap,
        [EnumMember]
        HwndHost
    }

    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Launcher/2014/07")]
    public enum LogLevel
    {
        [EnumMember]
        Default,
        [EnumMember]
        Low,
        [EnumMember]
        Medium,
        [EnumMember]
        High,
        [EnumMember]
        None
    }
}
