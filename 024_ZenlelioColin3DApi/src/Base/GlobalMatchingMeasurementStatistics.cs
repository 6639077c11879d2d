/*
 * Statistics record linking a MeasurementDescriptor to marker figures, surface gap and deviation
 * values. It keeps both StandardDeviation and StandardDeviationBeforeGlobalMatching so the two can
 * be compared.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	/// <summary>
	/// Suppresses CA1724, the rule that flags a type name matching a namespace name, for the stated
	/// reason.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Conflicting types are in different assemblies.")]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class GlobalMatchingMeasurementStatistics
	{
		[DataMember]
		public bool HasMarkers { get; set; }

		[DataMember]
		public double MarkerDistributionQuality { get; set; }

		[DataMember]
		public double MaxMarkerShift { get; set; }

		[DataMember]
		public Descriptor MeasurementDescriptor { get; set; }

		[DataMember]
		public double StandardDeviation { get; set; }

		[DataMember]
		public double StandardDeviationBeforeGlobalMatching { get; set; }

		[DataMember]
		public double SurfaceGap { get; set; }
	}
}
