namespace Syrevex.Api.V3.Extensibility
{
   /// <summary>
   /// An extensible UI to be added to the application UI.
   /// </summary>
   public interface IExtensibleUI
   {
      /// <summary>
      /// Gets the custom UI, often referenced by a name.
      /// </summary>
      /// <value>The custom UI name.</value>
      string CustomUI
      {
         // Names the custom UI the application shows for this plug-in; the contract gives no rule
         // for a null or empty value.
         get;
      } // end of property CustomUI
   } // end of interface IExtensibleUI
} // end of namespace Syrevex.Api.V3.Extensibility
