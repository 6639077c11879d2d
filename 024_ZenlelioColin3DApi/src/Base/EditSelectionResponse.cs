/*
 * Empty response contract that adds nothing to OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class EditSelectionResponse : OperationResponse
    {
    }
}
