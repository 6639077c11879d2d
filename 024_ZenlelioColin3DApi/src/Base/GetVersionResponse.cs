/*
 * Response contract returning the version both as a System.Version and as a string; it derives
 * directly from Response.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetVersionResponse : Response
    {
        #region Public Properties

        [DataMember]
        public Version Version { get; set; }

        [DataMember]
        public string VersionString { get; set; }

        #endregion Public Properties
    }
}
