namespace Syrevex.Api.V3
{
   /// <summary>
   /// Each axis has two members: even values translate and odd values rotate, such as x at 0 and 1.
   /// </summary>
   public enum Dof
   {
      xTranslate = 0,
      xRotate = 1,
      yTranslate = 2,
      yRotate = 3,
      zTranslate = 4,
      zRotate = 5
   } // end of enum Dof

   /// <summary>
   /// The type of constraints supported by the ICP registration algorithm.
   /// </summary>
   public enum ConstraintType
   {
      /// <summary>
      /// Constraints aligned to the coordinate axes.
      /// </summary>
      CoordAxes = 0,

      /// <summary>
      /// User-Defined constraints.
      /// </summary>
      UserDefined = 1
   }; // end of enum ConstraintType
} // end of namespace Syrevex.Api.V3
