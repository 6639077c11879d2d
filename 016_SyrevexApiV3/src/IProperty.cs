using System;
using System.Linq;

namespace Syrevex.Api.V3
{
   /// <summary>
   /// Provides a mechanism for accessing key/value pairs that can be persisted with an object.
   /// </summary>
   public interface IProperty
   {
      /// <summary>
      /// Gets the property name.
      /// </summary>
      string Name
      {
         // Identifies the property among the pairs persisted with an object.
         get;
      } // end of property Name

      /// <summary>
      /// Gets the property's type name.
      /// </summary>
      /// <remarks>To get an instance of a class from a string, you need to use <see cref="Type.GetType(System.String)"/> and
      /// <see cref="Activator.CreateInstance(System.Type)"/>.</remarks>
      string TypeString
      {
         // Must be resolvable by Type.GetType, so an assembly-qualified name is needed for types
         // outside the calling and core assemblies.
         get;
      } // end of property TypeString

      /// <summary>
      /// Determines whether this instance is read only.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
      /// </value>
      bool IsReadOnly
      {
         // Read only properties expose only getters here; a consumer must not expect to change
         // Value through this contract.
         get;
      } // end of property IsReadOnly

      /// <summary>
      /// Determines whether this instance is persistable.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is persistable; otherwise, <c>false</c>.
      /// </value>
      bool IsPersistable
      {
         // Properties reporting false are expected to be left out when the owning object is
         // persisted.
         get;
      } // end of property IsPersistable

      /// <summary>
      /// Gets the value of the property. The type of the value must match the Type property.
      /// </summary>
      object Value
      {
         // Boxed, so callers cast to the type named by TypeString.
         get;
      } // end of property Value

      /// <summary>
      /// Gets the maximum value for the property or null if the control does not support it.
      /// </summary>
      object Max
      {
         // Null means no upper bound is enforced; otherwise it should share the type of Value.
         get;
      } // end of property Max

      /// <summary>
      /// Gets the minimum value for the property or null if the control does not support it.
      /// </summary>
      object Min
      {
         // Null means no lower bound is enforced; otherwise it should share the type of Value.
         get;
      } // end of property Min
   } // end of interface IProperty
} // end of namespace Syrevex.Api.V3
