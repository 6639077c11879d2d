/*
 * This is the base fault contract, holding a message and a timestamp. The five KnownType
 * attributes let each listed subclass travel wherever a Fault is declared.
 */
namespace Zenlelio.Colin3D.Api
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    [KnownType(typeof(ArgumentFault))]
    [KnownType(typeof(FatalFault))]
    [KnownType(typeof(InvalidRequestFault))]
    [KnownType(typeof(RequestAbortedFault))]
    [KnownType(typeof(RequestFailedFault))]
    public class Fault
    {
        [DataMember]
        public  string Message 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// If the producer leaves this unset, it serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public  DateTime Time 
        { 
            get; 
            set; 
        }
    }
}
