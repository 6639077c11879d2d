using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A request to play a sound
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class PlaySoundRequest : OperationRequest
    {
        /// <summary>
        /// Diretory path of sound file to be played
        /// </summary>
        [DataMember]
        public string SoundFilePath { get; set; }
    }
}
