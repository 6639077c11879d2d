/*
 * Callback payload with an integer Progress and a Status text, both serialized.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class ProgressCallbackData : CallbackData
    {
        [DataMember]
        public int Progress { get; set; }

        [DataMember]
        public string Status { get; set; }
    }
}
