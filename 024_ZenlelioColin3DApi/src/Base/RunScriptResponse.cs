/*
 * Returns script values as a dictionary from string keys to objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The KnownType entries below let the serializer handle string[] and object[] values; any
    /// other value type must be made known to it another way.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    [KnownType(typeof(string[]))]
    [KnownType(typeof(object[]))]
    public class RunScriptResponse : OperationResponse
    {
        #region Public Properties

        /// <summary>
        ///     Returned values defined in the script.
        /// </summary>
        [DataMember]
        public IDictionary<string, object> ReturnValues { get; set; }

        #endregion Public Properties
    }
}
