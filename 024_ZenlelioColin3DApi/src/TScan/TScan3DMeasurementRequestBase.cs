namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    /// <summary>
    /// Specifies the minimum available payload for performing a 3D measurement.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScan3DMeasurementRequestBase : OperationRequest
    {
        /// <summary>
        /// Initializes a new instance of the TScan3DMeasurementRequestBase class.
        /// </summary>
        public TScan3DMeasurementRequestBase()
        {
            // DataContractSerializer skips constructors, so these defaults apply only to objects
            // built in code; a received message that lacks these members leaves them null.
            this.ScannerMeasurementParameters = new TScanScannerMeasurementParameters();
            this.TouchProbeMeasurementParameters = new TScanTouchProbeMeasurementParameters();
            this.SphericalTargetsMeasurementParameters = new TScanSphericalTargetsMeasurementParameters();
        }

        /// <summary>
        /// The enum is sent by name, and a value the receiver lacks fails deserialization.
        /// </summary>
        [DataMember]
        public TScanMeasurementMode MeasurementMode 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Gets or sets the scanner measurement parameters.
        /// </summary>
        [DataMember]
        public TScanScannerMeasurementParameters ScannerMeasurementParameters 
        { 
            get; 
            set; 
        }

        [DataMember]
        public TScanSphericalTargetsMeasurementParameters SphericalTargetsMeasurementParameters 
        { 
            get; 
            set; 
        }

        [DataMember]
        public TScanTouchProbeMeasurementParameters TouchProbeMeasurementParameters 
        { 
            get; 
            set; 
        }
    }
}
