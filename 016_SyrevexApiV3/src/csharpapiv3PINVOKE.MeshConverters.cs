/*
 * Turns raw native pointers into typed managed wrappers for mesh, texture, selection, warp, repair
 * and related objects, with one small converter class per type. Each converter that has a
 * registration method hands two factories to TypeConversionService under a dotted key string.
 * _getDO builds a wrapper straight from a pointer, while _getDS first reads the pointer from a
 * DataEventSource's DataObject and then builds the same wrapper. Both return null for IntPtr.Zero;
 * otherwise they construct the wrapper with true as its second argument and call grab on it. The
 * _getProperty methods differ: they return a generic ObjectProperty built with false and do not
 * call grab.
 */
namespace Syrevex.Api.V3 {

internal partial class csharpapiv3PINVOKE {

  private partial class FileSaveOptionsConverter {
    /// <summary>
    /// Maps IntPtr.Zero to null and any other address to a FileSaveOptions over that address. The
    /// declared return type is object, as in every _getDO here, so callers must cast the result
    /// back to FileSaveOptions themselves.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      // The typed wrapper is created with the ownership flag true, and grab is then called on it
      // before it leaves this method, so every non-null object returned here has had grab applied
      // exactly once.
      FileSaveOptions ret = (cPtr == System.IntPtr.Zero) ? null : new FileSaveOptions(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// Resolves the pointer in two hops. First, dataSource.toDataObject() yields a DataObject. Then
    /// DataObject.getCPtr wraps its native address, and .Handle unwraps it to an IntPtr. From there
    /// it does the same zero check, construction and grab as _getDO. A source whose DataObject
    /// carries a zero handle therefore yields null rather than a wrapper. dataSource itself is not
    /// null-checked before toDataObject is called.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      FileSaveOptions ret = (cPtr == System.IntPtr.Zero) ? null : new FileSaveOptions(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// Unlike the two factories above, this returns a generic ObjectProperty rather than a
    /// FileSaveOptions. It passes false as the second constructor argument and never calls grab.
    /// Example: a Property whose handle is IntPtr.Zero gives null, and any other handle gives an
    /// ObjectProperty over that same address.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// Converter for ImportedObjectInfo under the key geoapi.datamodel.ImportedObjectInfo, the only
  /// geoapi.datamodel key in this file. Its methods repeat the FileSaveOptionsConverter pattern
  /// with only the constructed type changed.
  /// </summary>
  private class ImportedObjectInfoConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      // Passes method groups, so the service holds delegates to the static _getDO and _getDS
      // below. Both calls use the same key text, and that key is the only link between a lookup
      // and these factories. Changing the string here changes which key they answer to.
      TypeConversionService.registerTypeDO("geoapi.datamodel.ImportedObjectInfo", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.ImportedObjectInfo", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      ImportedObjectInfo ret = (cPtr == System.IntPtr.Zero) ? null : new ImportedObjectInfo(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// Reads the address from the DataObject returned by toDataObject, so the wrapper sits over
    /// whatever native object that DataObject refers to.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      ImportedObjectInfo ret = (cPtr == System.IntPtr.Zero) ? null : new ImportedObjectInfo(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// The key geoapi.curveset.CurveSet maps to the managed type GeoCurveSet. The key's last segment
  /// and the C# class name differ, so searching the code for one will not find the other.
  /// </summary>
  private class GeoCurveSetConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.curveset.CurveSet", _getDO);
      TypeConversionService.registerTypeDS("geoapi.curveset.CurveSet", _getDS);
    }
    /// <summary>
    /// Example: a non-zero cPtr yields a GeoCurveSet over that exact address with true as the
    /// second argument, and grab then runs once. IntPtr.Zero short-circuits to null, so grab is
    /// never reached with a null target.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      GeoCurveSet ret = (cPtr == System.IntPtr.Zero) ? null : new GeoCurveSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      GeoCurveSet ret = (cPtr == System.IntPtr.Zero) ? null : new GeoCurveSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// Registers geoapi.griddedpoints.GriddedPoints. The griddedpoints segment is shared with
  /// QuadSelection below, but the two converters are independent and each builds only its own
  /// wrapper type.
  /// </summary>
  private class GriddedPointsConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.griddedpoints.GriddedPoints", _getDO);
      TypeConversionService.registerTypeDS("geoapi.griddedpoints.GriddedPoints", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      GriddedPoints ret = (cPtr == System.IntPtr.Zero) ? null : new GriddedPoints(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      GriddedPoints ret = (cPtr == System.IntPtr.Zero) ? null : new GriddedPoints(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// QuadSelection converter keyed geoapi.griddedpoints.QuadSelection. Its _getDO and _getDS differ
  /// only in where the pointer comes from. Any change to the zero check or the grab call must be
  /// made in both to keep the two paths consistent.
  /// </summary>
  private class QuadSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.griddedpoints.QuadSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.griddedpoints.QuadSelection", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      QuadSelection ret = (cPtr == System.IntPtr.Zero) ? null : new QuadSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      QuadSelection ret = (cPtr == System.IntPtr.Zero) ? null : new QuadSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// Texture converter, one of two keyed under geoapi.image along with ColorMap. TextureManager and
  /// TextureSelection further down use geoapi.mesh keys instead.
  /// </summary>
  private class TextureConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.image.Texture", _getDO);
      TypeConversionService.registerTypeDS("geoapi.image.Texture", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      Texture ret = (cPtr == System.IntPtr.Zero) ? null : new Texture(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Texture ret = (cPtr == System.IntPtr.Zero) ? null : new Texture(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// This path never returns a Texture. The returned object is an ObjectProperty, so code that
    /// expects a Texture from this path has to account for that.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// ColorMap converter keyed geoapi.image.ColorMap. Each factory here tests the pointer only for
  /// equality with IntPtr.Zero, and any other address is wrapped as given with no further check
  /// before construction.
  /// </summary>
  private class ColorMapConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.image.ColorMap", _getDO);
      TypeConversionService.registerTypeDS("geoapi.image.ColorMap", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      ColorMap ret = (cPtr == System.IntPtr.Zero) ? null : new ColorMap(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      ColorMap ret = (cPtr == System.IntPtr.Zero) ? null : new ColorMap(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// The key geoapi.mesh.Attribute maps to the managed class MeshAttribute. The key's last segment
  /// lacks the Mesh prefix that the C# name carries.
  /// </summary>
  private class MeshAttributeConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.Attribute", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.Attribute", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshAttribute ret = (cPtr == System.IntPtr.Zero) ? null : new MeshAttribute(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshAttribute ret = (cPtr == System.IntPtr.Zero) ? null : new MeshAttribute(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// EdgeSelection converter, one of three selection converters under geoapi.mesh along with
  /// TextureSelection and TriangleSelection. QuadSelection sits under geoapi.griddedpoints instead.
  /// </summary>
  private class EdgeSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.EdgeSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.EdgeSelection", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      EdgeSelection ret = (cPtr == System.IntPtr.Zero) ? null : new EdgeSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// The result is typed object like every other factory, so whoever looks this factory up must
    /// cast the result to EdgeSelection.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      EdgeSelection ret = (cPtr == System.IntPtr.Zero) ? null : new EdgeSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// GeoWarp converter keyed geoapi.mesh.GeoWarp. It is separate from the TargetWarp converter
  /// further down, whose key ends in LatticeWarp, so the two warp types are reached through
  /// different keys.
  /// </summary>
  private class GeoWarpConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.GeoWarp", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.GeoWarp", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      GeoWarp ret = (cPtr == System.IntPtr.Zero) ? null : new GeoWarp(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      GeoWarp ret = (cPtr == System.IntPtr.Zero) ? null : new GeoWarp(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// Mesh converter keyed geoapi.mesh.Mesh, one of the converters whose key's last segment matches
  /// the managed class name exactly.
  /// </summary>
  private class MeshConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.Mesh", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.Mesh", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      Mesh ret = (cPtr == System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// Two wrappers take part in each call. The DataObject from toDataObject is used only to read
    /// its handle, and a new Mesh is then created over that address. Only the Mesh is returned and
    /// grabbed.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Mesh ret = (cPtr == System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// The key geoapi.mesh.Compare2DInfo produces a ComparePointsToPolylineSetInfo. The key and the
  /// class name share no words, so this converter is the only place in this file that links them.
  /// </summary>
  private class ComparePointsToPolylineSetInfoConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.Compare2DInfo", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.Compare2DInfo", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      ComparePointsToPolylineSetInfo ret = (cPtr == System.IntPtr.Zero) ? null : new ComparePointsToPolylineSetInfo(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      ComparePointsToPolylineSetInfo ret = (cPtr == System.IntPtr.Zero) ? null : new ComparePointsToPolylineSetInfo(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// MeshColorMaterialSet converter. Its _getDO, _getDS and _getProperty each give null on a zero
  /// handle, so callers of any of the three need a null check before using the result.
  /// </summary>
  private class MeshColorMaterialSetConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshColorMaterialSet", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshColorMaterialSet", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshColorMaterialSet ret = (cPtr == System.IntPtr.Zero) ? null : new MeshColorMaterialSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshColorMaterialSet ret = (cPtr == System.IntPtr.Zero) ? null : new MeshColorMaterialSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// MeshCompareInfo converter keyed geoapi.mesh.MeshCompareInfo. It is distinct from the
  /// Compare2DInfo key above, which builds ComparePointsToPolylineSetInfo instead.
  /// </summary>
  private class MeshCompareInfoConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshCompareInfo", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshCompareInfo", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshCompareInfo ret = (cPtr == System.IntPtr.Zero) ? null : new MeshCompareInfo(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshCompareInfo ret = (cPtr == System.IntPtr.Zero) ? null : new MeshCompareInfo(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// MeshInstance converter keyed geoapi.mesh.MeshInstance. Nothing here caches a wrapper per
  /// pointer, so calling _getDO twice with the same address builds two separate MeshInstance
  /// objects and calls grab on each.
  /// </summary>
  private class MeshInstanceConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshInstance", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshInstance", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshInstance ret = (cPtr == System.IntPtr.Zero) ? null : new MeshInstance(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshInstance ret = (cPtr == System.IntPtr.Zero) ? null : new MeshInstance(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// Converter for MeshConstructionParameters. Like the isolate parameters below, it is keyed by
  /// its full class name under geoapi.mesh.
  /// </summary>
  private class MeshConstructionParametersConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshConstructionParameters", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshConstructionParameters", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshConstructionParameters ret = (cPtr == System.IntPtr.Zero) ? null : new MeshConstructionParameters(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshConstructionParameters ret = (cPtr == System.IntPtr.Zero) ? null : new MeshConstructionParameters(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// MeshIsolateParameters converter. grab runs before the return with no try block around it, so
  /// if grab throws, the constructed wrapper is never handed back and the exception reaches the
  /// caller.
  /// </summary>
  private class MeshIsolateParametersConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshIsolateParameters", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshIsolateParameters", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshIsolateParameters ret = (cPtr == System.IntPtr.Zero) ? null : new MeshIsolateParameters(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshIsolateParameters ret = (cPtr == System.IntPtr.Zero) ? null : new MeshIsolateParameters(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// Converter for MeshMaterialRegionSet. The zero test in each factory comes before construction,
  /// so no wrapper is ever built over IntPtr.Zero in this converter.
  /// </summary>
  private class MeshMaterialRegionSetConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshMaterialRegionSet", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshMaterialRegionSet", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshMaterialRegionSet ret = (cPtr == System.IntPtr.Zero) ? null : new MeshMaterialRegionSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshMaterialRegionSet ret = (cPtr == System.IntPtr.Zero) ? null : new MeshMaterialRegionSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// MeshPoint converter keyed geoapi.mesh.MeshPoint. Its _getDS reads the address through
  /// DataObject.getCPtr rather than through anything MeshPoint-specific, which is how the same
  /// two-hop lookup serves every type in this file.
  /// </summary>
  private class MeshPointConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.MeshPoint", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.MeshPoint", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      MeshPoint ret = (cPtr == System.IntPtr.Zero) ? null : new MeshPoint(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      MeshPoint ret = (cPtr == System.IntPtr.Zero) ? null : new MeshPoint(cPtr, true);
      // The grab call sits after the null-producing branch, so only a freshly constructed
      // MeshPoint is grabbed, never a null result.
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// PolylineOnMesh converter keyed geoapi.mesh.PolylineOnMesh. Its _getProperty tests the handle
  /// obtained through Property.getCPtr, not p itself, for zero.
  /// </summary>
  private class PolylineOnMeshConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.PolylineOnMesh", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.PolylineOnMesh", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      PolylineOnMesh ret = (cPtr == System.IntPtr.Zero) ? null : new PolylineOnMesh(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      PolylineOnMesh ret = (cPtr == System.IntPtr.Zero) ? null : new PolylineOnMesh(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// SliceObject converter keyed geoapi.mesh.SliceObject. It pairs by name with SliceInstance
  /// below, which is keyed under geoapi.meshlib rather than geoapi.mesh.
  /// </summary>
  private class SliceObjectConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.SliceObject", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.SliceObject", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      SliceObject ret = (cPtr == System.IntPtr.Zero) ? null : new SliceObject(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      SliceObject ret = (cPtr == System.IntPtr.Zero) ? null : new SliceObject(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// SliceInstance converter, whose key is the only one in this file with the geoapi.meshlib
  /// prefix. geoapi.mesh.SliceInstance is not the key registered here.
  /// </summary>
  private class SliceInstanceConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.meshlib.SliceInstance", _getDO);
      TypeConversionService.registerTypeDS("geoapi.meshlib.SliceInstance", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      SliceInstance ret = (cPtr == System.IntPtr.Zero) ? null : new SliceInstance(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      SliceInstance ret = (cPtr == System.IntPtr.Zero) ? null : new SliceInstance(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// PolylineSet converter keyed geoapi.mesh.PolylineSet. Every key in this file is registered by
  /// exactly one converter, so this key reaches only these factories.
  /// </summary>
  private class PolylineSetConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.PolylineSet", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.PolylineSet", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      PolylineSet ret = (cPtr == System.IntPtr.Zero) ? null : new PolylineSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      PolylineSet ret = (cPtr == System.IntPtr.Zero) ? null : new PolylineSet(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// RepairSettings converter. It and RepairStrategy below are independent registrations under
  /// geoapi.mesh, and they share no state because no converter class here declares any field.
  /// </summary>
  private class RepairSettingsConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.RepairSettings", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.RepairSettings", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      RepairSettings ret = (cPtr == System.IntPtr.Zero) ? null : new RepairSettings(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      RepairSettings ret = (cPtr == System.IntPtr.Zero) ? null : new RepairSettings(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// RepairStrategy converter keyed geoapi.mesh.RepairStrategy. Its factories are static and hold
  /// no state, so one registration serves calls for any pointer.
  /// </summary>
  private class RepairStrategyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.RepairStrategy", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.RepairStrategy", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      RepairStrategy ret = (cPtr == System.IntPtr.Zero) ? null : new RepairStrategy(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      RepairStrategy ret = (cPtr == System.IntPtr.Zero) ? null : new RepairStrategy(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    /// <summary>
    /// Returns an ObjectProperty, not a RepairStrategy, and leaves it ungrabbed, matching every
    /// other _getProperty in this file.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// The key geoapi.mesh.LatticeWarp produces TargetWarp objects, so a LatticeWarp arriving through
  /// the service surfaces in C# as a TargetWarp. Renaming either side means keeping this pairing
  /// intact.
  /// </summary>
  private class TargetWarpConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.LatticeWarp", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.LatticeWarp", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      TargetWarp ret = (cPtr == System.IntPtr.Zero) ? null : new TargetWarp(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TargetWarp ret = (cPtr == System.IntPtr.Zero) ? null : new TargetWarp(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// TextureManager converter. Texture itself is keyed under geoapi.image, but this one is keyed
  /// geoapi.mesh.TextureManager.
  /// </summary>
  private class TextureManagerConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.TextureManager", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.TextureManager", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      TextureManager ret = (cPtr == System.IntPtr.Zero) ? null : new TextureManager(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TextureManager ret = (cPtr == System.IntPtr.Zero) ? null : new TextureManager(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// TextureSelection converter keyed geoapi.mesh.TextureSelection. Its _getProperty result is not
  /// grabbed, unlike the results of _getDO and _getDS.
  /// </summary>
  private class TextureSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.TextureSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.TextureSelection", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      TextureSelection ret = (cPtr == System.IntPtr.Zero) ? null : new TextureSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TextureSelection ret = (cPtr == System.IntPtr.Zero) ? null : new TextureSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

  /// <summary>
  /// TriangleSelection converter keyed geoapi.mesh.TriangleSelection, the last registration in this
  /// file. A new type follows the same shape: one key string used in both registration calls, a
  /// typed _getDO and _getDS with the zero check and grab, and a _getProperty that returns an
  /// ObjectProperty.
  /// </summary>
  private class TriangleSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.mesh.TriangleSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.mesh.TriangleSelection", _getDS);
    }
    public static object _getDO(System.IntPtr cPtr) {
      TriangleSelection ret = (cPtr == System.IntPtr.Zero) ? null : new TriangleSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TriangleSelection ret = (cPtr == System.IntPtr.Zero) ? null : new TriangleSelection(cPtr, true);
      if (ret != null) ret.grab();
      return ret;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != System.IntPtr.Zero) {
          // The second argument is false here, while the typed factories above pass true, so the
          // two kinds of wrapper are created with different settings for the same address.
          return new ObjectProperty(cPtr, false);
      } else {
          return null;
      }
    }
  }

}

}
