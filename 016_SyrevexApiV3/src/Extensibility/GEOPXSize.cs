namespace Syrevex.Api.V3.Extensibility
{
   /// <summary>
   /// Default is zero, so an unset field means the default size.
   /// </summary>
   public enum GEOPXSize
   {
      Default = 0,
      Small = 1,
      Medium = 2,
      Large = 3
   } // end of enum GEOPXSize
} // end of namespace Syrevex.Api.V3.Extensibility
