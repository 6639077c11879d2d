/*
 * Response contract returning a Guid message bar id; as a value type, it is Guid.Empty if never
 * set.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ShowMessageBarResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Guid MessageBarId { get; set; }

        #endregion Public Properties
    }
}
