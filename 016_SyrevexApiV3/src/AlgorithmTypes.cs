namespace Syrevex.Api.V3
{
   /// <summary>
   /// Sampling algorithm types.
   /// </summary>
   public enum AlgorithmTypes
   {
      /// <summary>
      /// Select this option to replace missing data by interpolating the surface between vertices. This 
      /// option works best with triangulated scans that have regularly spaced samples, and vertices with
      /// normals.
      /// </summary>
      Dense = 0,

      /// <summary>
      /// Select this option to combine duplicate samples, while conserving the uncombined samples exactly. 
      /// This option works best with scans that have uneven sampling for non planar surfaces where the object 
      /// edges or features are of utmost importance.
      /// </summary>
      Sparse = 1
   } // end of enum AlgorithmTypes
} // end of namespace Syrevex.Api.V3
