/*
 * Adds a creation DateTime and a version string; an absent CreationDate deserializes as
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class ServiceResultDescriptor : DataDescriptor
	{
		[DataMember]
		public DateTime CreationDate { get; set; }

		[DataMember]
		public string VersionString { get; set; }
	}
}
