namespace Syrevex.Api.V3
{
   /// <summary>
   /// Describes the known angle units.
   /// </summary>
   public enum AngleUnits
   {
      /// <summary>
      /// Angle measured in radians.
      /// </summary>
      Radians = 0,

      /// <summary>
      /// Angle measured in degrees.
      /// </summary>
      Degrees = 1
   } // end of enum AngleUnits
} // end of namespace Syrevex.Api.V3
