using System;
using System.Collections.Generic;
using System.Xml;

namespace Syrevex.Api.V3.Extensibility
{
   /// <summary>
   /// Base for plug-in UI elements read from XML; subclasses override Read and call the base first
   /// so the name attribute is always picked up.
   /// </summary>
   public class GEOPXElement
   {
      /// <summary>
      /// Gets or sets the name of the control.
      /// </summary>
      /// <value>The string name.</value>
      public string Name
      {
         get;
         set;
      } // end of property Name

      /// <summary>
      /// Gets the description which is the class name minus GEOPX.
      /// </summary>
      /// <value>The description.</value>
      public string Description
      {
         get
         {
            // The type name is the source, so renaming a subclass changes this text; a name
            // without the prefix is returned unchanged.
            return this.GetType().Name.Replace( "GEOPX", String.Empty ); ;
         }
      } // end of property Description

      public virtual void Read( XmlReader Reader )
      {
         Name = ReadAttributeString( Reader, "name" );
      } // end of method Read

      protected string ReadAttributeString( XmlReader Reader, string Name, string Default = "" )
      {
         string val = Reader.GetAttribute( Name );
         // An attribute that is missing and one present but empty both fall back to Default.
         if ( String.IsNullOrEmpty( val ) == true )
         {
            return Default;
         }
         else
         {
            return val;
         }
      } // end of method ReadAttributeString

      protected bool ReadAttributeAsBool( XmlReader Reader, string Name, bool Default )
      {
         bool val = Default;
         // TryParse leaves val false on failure, so Default is restored here; a missing or
         // unparsable attribute such as "yes" yields Default.
         if ( Boolean.TryParse( Reader.GetAttribute( Name ), out val ) == false )
         {
            val = Default;
         }
         return val;
      } // end of method ReadAttributeAsBool

      /// <summary>
      /// Null keys and empty string keys return Default before the lookup, which keeps ContainsKey
      /// from throwing on null.
      /// </summary>
      protected T Find<K, T>( K Key, Dictionary<K, T> Collection, T Default )
      {
         if ( Key == null )
         {
            return Default;
         }
         else if ( Key is string && String.IsNullOrEmpty( Key as string ) == true )
         {
            return Default;
         }
         else if ( Collection.ContainsKey( Key ) == false )
         {
            return Default;
         }
         return Collection[Key];
      } // end of method Find

      /// <summary>
      /// Keys are matched case-sensitively, so "Horizontal" in the XML is not found and gives
      /// whatever default the caller passes to Find.
      /// </summary>
      protected static readonly Dictionary<string, GEOPXOrientation> TO_GEOPX_ORIENTATION = new Dictionary<string, GEOPXOrientation>()
      {
         { "default", GEOPXOrientation.Default },
         { "horizontal", GEOPXOrientation.Horizontal },
         { "vertical", GEOPXOrientation.Vertical }
      }; // end of property TO_GEOPX_ORIENTATION

      protected static readonly Dictionary<string, GEOPXSize> TO_GEOPX_SIZE = new Dictionary<string, GEOPXSize>()
      {
         { "default", GEOPXSize.Default },
         { "small", GEOPXSize.Small },
         { "medium", GEOPXSize.Medium },
         { "large", GEOPXSize.Large }
      }; // end of property TO_GEOPX_SIZE
   } // end of class GEOPXElement
} // end of namespace Syrevex.Api.V3.Extensibility
