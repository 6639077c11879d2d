namespace Syrevex.Api.V3
{
   /// <summary>
   /// Policy specifying which vertices to include when computing sampling locations.
   /// </summary>
   public enum VertexPolicies
   {
      /// <summary>
      /// Include only those sampling locations that are areas of the surface enclosed by vertices.
      /// </summary>
      InteriorPoints = 0,

      /// <summary>
      /// Include only those sampling locations that are the vertices of the triangulation.
      /// </summary>
      VerticesOnly = 1,

      /// <summary>
      /// Include both the interior points and the vertices. Inclusion of interior points is important when
      /// the area of each face is highly irregular, as is often the result of polygon reduction.
      /// </summary>
      InteriorPointsAndVertices = 2
   } // end of enum VertexPolicies
} // end of namespace Syrevex.Api.V3
