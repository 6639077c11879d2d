/*
 * Holds the error details, a message and a time, that StartInstance and StopInstance can send as
 * typed faults.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Launcher.Api
{
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Launcher/2014/07")]
    public class LauncherFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime Time { get; set; }
    }
}
