/*
 * Response contract reporting how many holes remain after filling; being an int, it reads 0 when
 * never set.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class FillHolesResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public int NumberOfRemainingHoles { get; set; }

        #endregion Public Properties
    }
}
