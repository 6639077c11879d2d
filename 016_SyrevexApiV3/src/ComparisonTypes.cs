namespace Syrevex.Api.V3
{
   /// <summary>
   /// Values are explicit; keep them fixed if callers store or pass them as integers.
   /// </summary>
   public enum ComparisonTypes
   {
      Regular3D = 0,
      Orthogonal3D = 1,
      Directional = 2,
      Planar = 3
   }; // end of enum ComparisonTypes
} // end of namespace Syrevex.Api.V3
