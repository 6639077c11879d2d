using System.Drawing;

namespace Syrevex.Api.V3.Extensibility
{
   /// <summary>
   /// Contract for an extensible command.
   /// </summary>
   public interface IExtensibleCommand
   {
      /// <summary>
      /// Gets the command name.
      /// </summary>
      /// <value>The name.</value>
      string Name
      {
         // Identifies the command; it stays apart from Text, which is what the user sees.
         get;
      } // end of property Name

      /// <summary>
      /// Gets the text for this command.
      /// </summary>
      /// <value>The text.</value>
      string Text
      {
         get;
      } // end of property Text

      /// <summary>
      /// Gets the image for this command.
      /// </summary>
      /// <value>The image.</value>
      Image Image
      {
         // Command icon; consumers should allow for a command supplying no image.
         get;
      } // end of property Image

      /// <summary>
      /// Execute this command.
      /// </summary>
      void Execute();
   } // end of interface IExtensibleCommand
} // end of namespace Syrevex.Api.V3.Extensibility
