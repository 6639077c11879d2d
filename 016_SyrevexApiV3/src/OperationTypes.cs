using System.Linq;

namespace Syrevex.Api.V3
{
   /// <summary>
   /// The type of command that can be applied to a mesh object when merged into the 
   /// desired mesh being created or modified.
   /// </summary>
   public enum OperationTypes
   {
      /// <summary>
      /// Create a new mesh of the contents that are present in the current working mesh.
      /// </summary>
      SET = 0,

      /// <summary>
      /// Add the contents of the input mesh to the destination mesh.
      /// </summary>
      OR = 1,

      /// <summary>
      /// Apply the intersection of the of triangles of both the input mesh and destination mesh. 
      /// </summary>
      AND = 2,

      /// <summary>
      /// Subtract the contents of the input mesh from the destination mesh.
      /// </summary>
      SUB = 3,

      /// <summary>
      /// Apply the exclusive OR of the input mesh with the destination mesh.
      /// </summary>
      XOR = 4
   } // eof enum OperationTypes
} // end of namespace Syrevex.Api.V3
