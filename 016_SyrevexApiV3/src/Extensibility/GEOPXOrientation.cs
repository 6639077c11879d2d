namespace Syrevex.Api.V3.Extensibility
{
   /// <summary>
   /// Default is zero, so an unset field means the default orientation.
   /// </summary>
   public enum GEOPXOrientation
   {
      Default = 0,
      Horizontal = 1,
      Vertical = 2
   } // end of enum GEOPXOrientation
} // end of namespace Syrevex.Api.V3.Extensibility
