/*
 * Request with selection flags, a plane offset, base-typed measurement descriptors and a
 * CometRotaryAxis.
 */
using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    /// <summary>
    /// The Obsolete attribute makes every use of this type raise a compiler warning that points to
    /// SelectFromPlanesRequest. The type still serializes as before.
    /// </summary>
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    [Obsolete("Use SelectFromPlanesRequest instead.")]
    public class CometSelectFromRotaryAxisRequest : OperationRequest
    {
        [DataMember]
        public bool EnableSelection { get; set; }

        [DataMember]
        public bool InvertSelection { get; set; }

        [DataMember]
        public bool KeepPlaneOffset { get; set; }

        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }

        [DataMember]
        public double PlaneOffset { get; set; }

        [DataMember]
        public CometRotaryAxis RotaryAxis { get; set; }
    }
}
