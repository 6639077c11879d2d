/*
 * Request type with no data members of its own, so only the base request's members are serialized.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorGetSettingsRequest : OperationRequest
    {
        public NavigatorGetSettingsRequest() : base()
        {
        }
    }
}
