/*
 * Response contract returning Descriptor entries for the imported data as an array, on top of
 * OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ImportResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Descriptor[] ImportedDataDescriptors { get; set; }

        #endregion Public Properties
    }
}
