/*
 * Request contract for a photogrammetry measurement. Members are written ordinally after inherited
 * ones: ImageDescriptors, MarkerSizes, ProcessCalibrationPlate. Either array may be null, and
 * nothing here ties MarkerSizes' length to ImageDescriptors'.
 */
namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class PhotogrammetryMeasurementRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor[] ImageDescriptors
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double[] MarkerSizes
        {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProcessCalibrationPlate
        {
            get;
            set;
        }
    }
}
