/*
 * Keeps three static registries that map a type string to a conversion delegate: one for native
 * pointers, one for DataEventSource objects and one for Property objects. Callers register a
 * delegate under a string, and the matching convert overload later looks that string up and
 * invokes it. The registries are shared by the whole process, and the last delegate registered for
 * a string wins. Two helpers also turn native string pointers into C# strings.
 */
namespace Syrevex.Api.V3 {
 using System;
 using System.Runtime.InteropServices;
 
public class TypeConversionService {
  /// <summary>
  /// A null key makes lookup and registration throw, as Dictionary does.
  /// </summary>
  private static System.Collections.Generic.Dictionary<string, ConvertDO> convertDictionaryDO_ = new System.Collections.Generic.Dictionary<string, ConvertDO>();
  private static System.Collections.Generic.Dictionary<string, ConvertDS> convertDictionaryDS_ = new System.Collections.Generic.Dictionary<string, ConvertDS>();
  private static System.Collections.Generic.Dictionary<string, ConvertProperty> convertDictionaryProperty_ = new System.Collections.Generic.Dictionary<string, ConvertProperty>();

  public static bool hasTypeDO(string typeString) {
    ConvertDO act = null;
    return convertDictionaryDO_.TryGetValue(typeString, out act);
  }

  public static bool hasTypeDS(string typeString) {
    ConvertDS act = null;
    return convertDictionaryDS_.TryGetValue(typeString, out act);
  }

  public static bool hasTypeProperty(string typeString) {
    ConvertProperty act = null;
    return convertDictionaryProperty_.TryGetValue(typeString, out act);
  }

  public delegate object ConvertDO(IntPtr iptr);
  public delegate object ConvertDS(DataEventSource obj);
  public delegate object ConvertProperty(Property obj);

  public static void registerTypeDO( string typeString, ConvertDO convertFunction) {
    // Replaces any existing entry. Storing null is allowed, and convert then returns null for that
    // string.
    convertDictionaryDO_[typeString] = convertFunction;
  }

  public static void registerTypeDS( string typeString, ConvertDS convertFunction) {
    convertDictionaryDS_[typeString] = convertFunction;
  }

  public static void registerTypeProperty( string typeString, ConvertProperty convertFunction) {
    convertDictionaryProperty_[typeString] = convertFunction;
  }

  public static object convert(string typeString, IntPtr iptr) {
    // An unregistered string falls back to wrapping the pointer in a DataObject, while the other
    // two overloads return null.
    if (!hasTypeDO(typeString)) {
      return new DataObject(iptr, false);
    } else {
      ConvertDO cd = convertDictionaryDO_[typeString];
      // A string registered as null yields null, not the DataObject fallback.
      return (cd == null) ? null : cd(iptr);
    }
  }

  public static object convert(string typeString, DataEventSource dataSource) {
    if (!hasTypeDS(typeString)) {
      return null;
    } else {
      ConvertDS cd = convertDictionaryDS_[typeString];
      return (cd == null) ? null : cd(dataSource);
    }
  }

  public static object convert(string typeString, Property p) {
    if (!hasTypeProperty(typeString)) {
      return null;
    } else {
      ConvertProperty cd = convertDictionaryProperty_[typeString];
      return (cd == null) ? null : cd(p);
    }
  }
  
  public static string convertGeoCStringToCSharpString(IntPtr geoCStringPtr) {
    string res = csharpapiv3PINVOKE.GeoCString_data(new HandleRef(null, geoCStringPtr));
	// A null result from the native call becomes an empty string, so callers never receive null.
	return (res == null) ? "" : res;
  }
  
  public static string convertGeoStringToCSharpString(IntPtr geoStringPtr) {
    // Reads a null-terminated UTF-16 string from the returned pointer, and null maps to "" as
    // above.
    string res = Marshal.PtrToStringUni(csharpapiv3PINVOKE.GeoString_ucs2(new HandleRef(null, geoStringPtr)));
	return (res == null) ? "" : res;
  }
   
}

}
