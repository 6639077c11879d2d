namespace Syrevex.Api.V3.Extensibility
{
   /// <summary>
   /// Extensible interface used for connecting and disconnections plug-in behavior.
   /// </summary>
   public interface IExtensible
   {
      /// <summary>
      /// Notification function for connecting any associated UI or behavior.
      /// </summary>
      bool Connect();

      /// <summary>
      /// Notification function for disconnecting any associated UI or behavior.
      /// </summary>
      void Disconnect();
   } // end of interface IExtensible
} // end of namespace Syrevex.Api.V3.Extensibility
