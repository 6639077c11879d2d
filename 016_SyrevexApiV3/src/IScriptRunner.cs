using System;

namespace Syrevex.Api.V3
{
   /// <summary>
   /// Interface specifying the requirements of a script runner.
   /// </summary>
   public interface IScriptRunner
   {
      /// <summary>
      /// Gets a value indicating whether this instance can execute.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance can execute; otherwise, <c>false</c>.
      /// </value>
      bool CanExecute
      {
         // Callers should check this before either RunScript overload.
         get;
      } // end of property CanExecute

      /// <summary>
      /// Runs the script.
      /// </summary>
      /// <param name="Source">The source.</param>
      bool RunScript( Uri Source );

      /// <summary>
      /// Runs the script.
      /// </summary>
      /// <param name="Contents">The contents.</param>
      bool RunScript( string Contents );
   } // end of interface IScriptRunner
} // end of namespace Syrevex.Api.V3
