/*
 * Response contract reporting two counts, processed and unprocessed markers; both are ints and
 * read 0 when never set.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ProcessMarkersResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public int NumberOfProcessedMarkers { get; set; }

        [DataMember]
        public int NumberOfUnprocessedMarkers { get; set; }

        #endregion Public Properties
    }
}
