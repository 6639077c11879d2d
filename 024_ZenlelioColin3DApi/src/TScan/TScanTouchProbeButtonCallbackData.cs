/*
 * A callback payload reporting a touch probe button event as an action and a button type. Both are
 * enums that default to their zero values.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTouchProbeButtonCallbackData : CallbackData
    {
        [DataMember]
        public TouchProbeButtonAction ButtonAction
        {
            get;
            set;
        }

        [DataMember]
        public TouchProbeButtonType ButtonType
        {
            get;
            set;
        }
    }
}
