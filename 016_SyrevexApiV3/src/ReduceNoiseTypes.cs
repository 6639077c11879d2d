using System.Linq;

namespace Syrevex.Api.V3
{
   /// <summary>
   /// These are the supported surface smoothing algorithms.
   /// </summary>
   public enum ReduceNoiseTypes
   {
      /// <summary>
      /// Generates a linear weighted average of all the triangles within a given radius from the 
      /// current point using distance as the weighting function.
      /// </summary>
      Linear = 0,

      /// <summary>
      /// Smoothing algorithms are chosen by value; keep these numbers stable for callers that store
      /// them.
      /// </summary>
      Quadratic = 1,

      Quadric = 2
   } // end of enum ReduceNoiseTypes
} // end of namespace Syrevex.Api.V3
