namespace Zenlelio.Colin3D.Api.Base
{
	/// <summary>
	/// Namespace declaration used for documentation.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "This is used to group a set of methods and other members")]
	internal class NamespaceDoc
	{
	}
}
