using System;

namespace Syrevex.Api.V3
{
   /// <summary>
   /// Explicit values keep stored or passed integers mapped to the same sampling mode.
   /// </summary>
   public enum SampleTypes
   {
      Uniform = 0,
      Curvature = 1,
      Random = 2
   }; // end of enum SampleTypes
} // end of namespace Syrevex.Api.V3
