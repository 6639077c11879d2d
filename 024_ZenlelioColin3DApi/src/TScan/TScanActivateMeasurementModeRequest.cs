/*
 * Request data contract that picks a measurement mode and carries a flag for adding the
 * measurement to the data service. The obsolete Device property stores nothing itself. It
 * translates to and from MeasurementMode, so both serialized names describe one value.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System;
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanActivateMeasurementModeRequest :
        OperationRequest
    {
        /// <summary>
        /// Both this and MeasurementMode are data members, so during deserialization whichever is
        /// assigned later decides the mode.
        /// </summary>
        [Obsolete("Use Measurement mode property instead.")]
        [DataMember]
        public TScanMeasurementDevice Device
        {
            get
            {
                // Maps each of the three listed modes back to its device. Any other mode reports
                // Scanner, so reading Device can lose information.
                switch (MeasurementMode)
                {
                    case TScanMeasurementMode.ScannerSurface:
                        return TScanMeasurementDevice.Scanner;

                    case TScanMeasurementMode.TouchProbeSinglePoint:
                        return TScanMeasurementDevice.TouchProbe;

                    case TScanMeasurementMode.SphericalTargetsSinglePoint:
                        return TScanMeasurementDevice.SphericalTargets;

                    default:
                        return TScanMeasurementDevice.Scanner;
                }
            }
            set
            {
                // Writing Device overwrites MeasurementMode. For example, setting TouchProbe makes
                // MeasurementMode read TouchProbeSinglePoint, and an unlisted device value falls
                // back to ScannerSurface.
                switch (value)
                {
                    case TScanMeasurementDevice.Scanner:
                        MeasurementMode = TScanMeasurementMode.ScannerSurface;
                        break;

                    case TScanMeasurementDevice.TouchProbe:
                        MeasurementMode = TScanMeasurementMode.TouchProbeSinglePoint;
                        break;

                    case TScanMeasurementDevice.SphericalTargets:
                        MeasurementMode = TScanMeasurementMode.SphericalTargetsSinglePoint;
                        break;

                    default:
                        MeasurementMode = TScanMeasurementMode.ScannerSurface;
                        break;
                }
            }
        }

        [DataMember]
        public TScanMeasurementMode MeasurementMode { get; set; }

        [DataMember]
        public bool ShallAddMeasurementToDataService { get; set; }
    }
}
