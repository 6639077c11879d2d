/*
 * Holds two request contracts for inspection navigation: one with no members for enumerating
 * steps, and one carrying the NavigationStep to activate.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class EnumerateNavigationStepsRequest : OperationRequest
    {
    }
}

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ActivateNavigationStepRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public NavigationStep Step { get; set; }

        #endregion Public Properties
    }
}
