/*
 * Registers conversion delegates with TypeConversionService that turn native handles into typed
 * managed wrappers, each keyed by a type-name string. Most nested classes handle properties:
 * registerTypeConversion stores _getProperty under a key such as "int" or "geoapi.mesh.Mesh", and
 * _getProperty reads the raw handle from a Property and builds the matching property wrapper with
 * the flag false. The last group handles data objects: each registers a _getDO delegate that wraps
 * a raw IntPtr and a _getDS delegate that first reduces a DataEventSource to a DataObject, and
 * both build the wrapper with the flag true and then call grab on it. Every conversion returns
 * null for a zero handle instead of a wrapper. The classes hold no fields and share no state with
 * each other.
 */
namespace Syrevex.Api.V3 {

internal partial class csharpapiv3PINVOKE {
  private partial class ImagePropertyConverter {
    /// <summary>
    /// Turns a generic Property into an ImageProperty over the same native handle, so callers get
    /// the image-specific API without a new native object.
    /// </summary>
    public static object _getProperty(Property p) {
      // getCPtr yields a handle holder, and Handle extracts the raw IntPtr that the zero test
      // below needs.
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      // A zero handle returns null rather than a wrapper around IntPtr.Zero. Every property
      // converter here passes false as the second argument, while the data-object converters pass
      // true and then call grab; a new converter should follow whichever pairing matches its
      // family.
      return (cPtr == System.IntPtr.Zero) ? null : new ImageProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Answers to the key "geoapi.datamodel.IntArray" and produces IntArrayProperty wrappers.
  /// </summary>
  private class IntArrayPropertyConverter {
    /// <summary>
    /// Each registration method in this file carries this attribute, takes no arguments and
    /// registers only its own key.
    /// </summary>
    [TypeRegistration]
    public static void registerTypeConversion() {
      // The ConvertProperty delegate binds the key string to _getProperty; changing the string
      // changes which type name this converter serves, while the wrapper class chosen below stays
      // the same.
      TypeConversionService.registerTypeProperty("geoapi.datamodel.IntArray", new TypeConversionService.ConvertProperty(_getProperty));
    }
    /// <summary>
    /// Builds a new wrapper on every call; two calls for the same Property give two distinct
    /// managed objects over one native handle.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new IntArrayProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Uses the bare key "int" rather than a dotted name, so properties registered under that plain
  /// name become IntProperty.
  /// </summary>
  private class IntPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("int", new TypeConversionService.ConvertProperty(_getProperty));
    }
    /// <summary>
    /// For example, a Property whose handle is nonzero comes back as an IntProperty, and one with a
    /// zero handle comes back as null.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new IntProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.MeshPoint", producing MeshPointProperty wrappers.
  /// </summary>
  private class MeshPointPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.MeshPoint", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      // The handle is read before any wrapper exists, so the null test decides whether
      // construction happens at all.
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new MeshPointProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.Mesh"; the key differs from "geoapi.mesh.MeshPoint" and
  /// "geoapi.mesh.MeshInstance", each of which has its own converter.
  /// </summary>
  private class MeshPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.Mesh", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new MeshProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.MeshInstance", producing MeshInstanceProperty wrappers.
  /// </summary>
  private class MeshInstancePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.MeshInstance", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new MeshInstanceProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles properties keyed "geoapi.datamodel.DataObject". DataObjectConverter passes the same
  /// string to registerTypeDO and registerTypeDS; those are separate registration methods, and this
  /// one covers only properties.
  /// </summary>
  private class ObjectPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.DataObject", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      // ObjectProperty is also what the _getProperty methods of the data-object converters below
      // return.
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.OrientedTriangle", producing OrientedTriangleProperty wrappers.
  /// </summary>
  private class OrientedTrianglePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.OrientedTriangle", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new OrientedTriangleProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.OrientedTriangleStack"; the list form of the same name is a separate key
  /// with its own converter below.
  /// </summary>
  private class OrientedTriangleStackPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.OrientedTriangleStack", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new OrientedTriangleStackProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.OrientedTriangleStackList", producing OrientedTriangleStackListProperty
  /// wrappers.
  /// </summary>
  private class OrientedTriangleStackListPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.OrientedTriangleStackList", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new OrientedTriangleStackListProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.math.Plane", producing PlaneProperty wrappers.
  /// </summary>
  private class PlanePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.math.Plane", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new PlaneProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.points.Points", producing PointsProperty wrappers.
  /// </summary>
  private class PointsPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.points.Points", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new PointsProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.points.PointSelection"; point, quad, triangle, texture, vertex and general
  /// selections each have a distinct key and wrapper class in this file.
  /// </summary>
  private class PointSelectionPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.points.PointSelection", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new PointSelectionProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.PolylineOnMesh", producing PolylineOnMeshProperty wrappers.
  /// </summary>
  private class PolylineOnMeshPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.PolylineOnMesh", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new PolylineOnMeshProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.PolylineSet", producing PolylineSetProperty wrappers.
  /// </summary>
  private class PolylineSetPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.PolylineSet", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new PolylineSetProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.griddedpoints.QuadSelection", one of the few keys under the griddedpoints
  /// prefix.
  /// </summary>
  private class QuadSelectionPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.griddedpoints.QuadSelection", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new QuadSelectionProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.inspection.Recreation", producing RecreationProperty wrappers.
  /// </summary>
  private class RecreationPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.inspection.Recreation", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new RecreationProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.RepairSettings", producing RepairSettingsProperty wrappers.
  /// </summary>
  private class RepairSettingsPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.RepairSettings", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new RepairSettingsProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.RepairStrategy", a key separate from RepairSettings.
  /// </summary>
  private class RepairStrategyPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.RepairStrategy", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new RepairStrategyProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.Selection", producing SelectionProperty wrappers.
  /// </summary>
  private class SelectionPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Selection", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new SelectionProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.StringArray"; the scalar form uses the bare key "string" in the next
  /// converter.
  /// </summary>
  private class StringArrayPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.StringArray", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new StringArrayProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Like the "int" converter, this uses a bare key, "string", and produces StringProperty
  /// wrappers.
  /// </summary>
  private class StringPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("string", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new StringProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.Surface", producing SurfaceProperty wrappers.
  /// </summary>
  private class SurfacePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Surface", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new SurfaceProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.inspection.TargetRecreationInfo", producing TargetRecreationInfoProperty
  /// wrappers.
  /// </summary>
  private class TargetRecreationInfoPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.inspection.TargetRecreationInfo", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TargetRecreationInfoProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.LatticeWarp", producing LatticeWarpProperty wrappers.
  /// </summary>
  private class LatticeWarpPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.LatticeWarp", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new LatticeWarpProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.image.Texture"; TextureManager and TextureSelection are registered under the
  /// geoapi.mesh prefix instead.
  /// </summary>
  private class TexturePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.image.Texture", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TextureProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.math.Transform3D", producing Transform3DProperty wrappers.
  /// </summary>
  private class Transform3DPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.math.Transform3D", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Transform3DProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles the array form under "geoapi.datamodel.Transform3DArray", not under the geoapi.math
  /// prefix used by the single transform.
  /// </summary>
  private class Transform3DArrayPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Transform3DArray", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Transform3DArrayProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.inspection.Table"; table cells use a separate key in the next converter.
  /// </summary>
  private class TablePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.inspection.Table", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TableProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.inspection.TableCell", producing TableCellProperty wrappers.
  /// </summary>
  private class TableCellPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.inspection.TableCell", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TableCellProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.TriangleSelection", producing TriangleSelectionProperty wrappers.
  /// </summary>
  private class TriangleSelectionPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.TriangleSelection", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TriangleSelectionProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.TextureManager", producing TextureManagerProperty wrappers.
  /// </summary>
  private class TextureManagerPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.TextureManager", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TextureManagerProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.TextureSelection", producing TextureSelectionProperty wrappers.
  /// </summary>
  private class TextureSelectionPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.TextureSelection", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new TextureSelectionProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.Validation"; the OK and Fail forms follow as two more keys with their own
  /// wrapper classes.
  /// </summary>
  private class ValidationPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.Validation", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ValidationProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.ValidationOK", producing ValidationOKProperty wrappers.
  /// </summary>
  private class ValidationOKPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.ValidationOK", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ValidationOKProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.ValidationFail", producing ValidationFailProperty wrappers.
  /// </summary>
  private class ValidationFailPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.ValidationFail", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ValidationFailProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.math.Vector2D"; the F-suffixed key in the next converter is a distinct type
  /// name with its own wrapper.
  /// </summary>
  private class Vector2DPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.math.Vector2D", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Vector2DProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.math.Vector2F", producing Vector2FProperty wrappers.
  /// </summary>
  private class Vector2FPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.math.Vector2F", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Vector2FProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.Vector2DArray", producing Vector2DArrayProperty wrappers.
  /// </summary>
  private class Vector2DArrayPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Vector2DArray", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Vector2DArrayProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.Vector3DArray"; the 2D-array form is a separate key just below.
  /// </summary>
  private class Vector3DArrayPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Vector3DArray", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Vector3DArrayProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.Vector3DArray2D", producing Vector3DArray2DProperty wrappers.
  /// </summary>
  private class Vector3DArray2DPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Vector3DArray2D", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Vector3DArray2DProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.math.Vector3D", producing Vector3DProperty wrappers.
  /// </summary>
  private class Vector3DPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.math.Vector3D", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new Vector3DProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles properties keyed "geoapi.datamodel.DynamicDataObject"; DynamicDataObjectConverter
  /// registers the same string through the object and event-source registration methods.
  /// </summary>
  private class DynamicDataObjectPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.DynamicDataObject", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new DynamicDataObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.mesh.VertexSelection", producing VertexSelectionProperty wrappers.
  /// </summary>
  private class VertexSelectionPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.mesh.VertexSelection", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new VertexSelectionProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.voxelspace.VoxelSpace", producing VoxelSpaceProperty wrappers.
  /// </summary>
  private class VoxelSpacePropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.voxelspace.VoxelSpace", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new VoxelSpaceProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.gpcore.Printer", producing PrinterProperty wrappers.
  /// </summary>
  private class PrinterPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.gpcore.Printer", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new PrinterProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Handles "geoapi.datamodel.Progress"; this is the last converter that deals only with
  /// properties.
  /// </summary>
  private class ProgressPropertyConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeProperty("geoapi.datamodel.Progress", new TypeConversionService.ConvertProperty(_getProperty));
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ProgressProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Starts the data-object converters: instead of one property delegate, each registers two
  /// delegates under one key, one taking a raw pointer and one taking an event source.
  /// </summary>
  private class OpaqueDataConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      // registerTypeDO and registerTypeDS both receive "geoapi.datamodel.OpaqueData", so a pointer
      // and an event source of that type both resolve to OpaqueData.
      TypeConversionService.registerTypeDO("geoapi.datamodel.OpaqueData", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.OpaqueData", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// A nonzero pointer becomes an OpaqueData built with the flag true, and grab is then called on
    /// it; a zero pointer returns null and grab is skipped, which the null check on the next line
    /// depends on.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      OpaqueData result = (cPtr == System.IntPtr.Zero) ? null : new OpaqueData(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// Reduces the event source to a DataObject and reads that object's handle, so the OpaqueData
    /// returned wraps the same native object the source refers to; a zero handle gives null.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      OpaqueData result = (cPtr == System.IntPtr.Zero) ? null : new OpaqueData(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// Returns the general ObjectProperty, as ObjectPropertyConverter does, and not a class
    /// specific to OpaqueData.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// The same key also has a property conversion, registered by ObjectPropertyConverter; this class
  /// covers the object and event-source paths.
  /// </summary>
  private class DataObjectConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.DataObject", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.DataObject", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// For example, a nonzero cPtr yields new DataObject(cPtr, true) followed by grab, and
    /// IntPtr.Zero yields null with no grab.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      DataObject result = (cPtr == System.IntPtr.Zero) ? null : new DataObject(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// The handle comes from the DataObject that toDataObject returns, and a new wrapper is built
    /// on every call, even for the same source.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      DataObject result = (cPtr == System.IntPtr.Zero) ? null : new DataObject(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Builds DynamicDataObject wrappers instead of plain DataObject ones, with the same
  /// flag-true-then-grab order.
  /// </summary>
  private class DynamicDataObjectConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.DynamicDataObject", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.DynamicDataObject", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// The grab call follows construction and is guarded by the null check, so a zero pointer never
    /// reaches a method call.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      DynamicDataObject result = (cPtr == System.IntPtr.Zero) ? null : new DynamicDataObject(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// Reads the handle through DataObject.getCPtr even though the wrapper built is a
    /// DynamicDataObject.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      DynamicDataObject result = (cPtr == System.IntPtr.Zero) ? null : new DynamicDataObject(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Registers the key "geoapi.datamodel.Document" for both the pointer path and the event-source
  /// path.
  /// </summary>
  private class DocumentConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.Document", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.Document", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// A nonzero pointer gives a Document built with the flag true and then grabbed; a zero pointer
    /// gives null.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      Document result = (cPtr == System.IntPtr.Zero) ? null : new Document(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// The event source is first reduced to a DataObject; its handle then becomes a Document, or
    /// null when the handle is zero.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Document result = (cPtr == System.IntPtr.Zero) ? null : new Document(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Registers the key "geoapi.datamodel.DocumentItem" for both the pointer path and the
  /// event-source path.
  /// </summary>
  private class DocumentItemConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.DocumentItem", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.DocumentItem", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// A DocumentItem wrapper is created with the flag true and grabbed, or null is returned for
    /// IntPtr.Zero.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      DocumentItem result = (cPtr == System.IntPtr.Zero) ? null : new DocumentItem(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// Converts through the DataObject handle, so any source whose DataObject handle is nonzero
    /// produces a new DocumentItem wrapper.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      DocumentItem result = (cPtr == System.IntPtr.Zero) ? null : new DocumentItem(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// Registers the key "geoapi.datamodel.DocumentGroup" for both the pointer path and the
  /// event-source path.
  /// </summary>
  private class DocumentGroupConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.DocumentGroup", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.DocumentGroup", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// A DocumentGroup wrapper is created with the flag true and grabbed, or null is returned for
    /// IntPtr.Zero.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      DocumentGroup result = (cPtr == System.IntPtr.Zero) ? null : new DocumentGroup(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// Produces a new DocumentGroup over the handle of the source's DataObject, or null when that
    /// handle is zero.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      DocumentGroup result = (cPtr == System.IntPtr.Zero) ? null : new DocumentGroup(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }

  /// <summary>
  /// The last data-object converter, keyed "geoapi.datamodel.DocumentData"; it uses the same
  /// two-delegate layout as the others.
  /// </summary>
  private class DocumentDataConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.DocumentData", new TypeConversionService.ConvertDO(_getDO));
      TypeConversionService.registerTypeDS("geoapi.datamodel.DocumentData", new TypeConversionService.ConvertDS(_getDS));
    }
    /// <summary>
    /// Creates DocumentData with the flag true, then calls grab; both steps happen only for a
    /// nonzero pointer.
    /// </summary>
    public static object _getDO(System.IntPtr cPtr) {
      DocumentData result = (cPtr == System.IntPtr.Zero) ? null : new DocumentData(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// Produces a new DocumentData over the handle of the source's DataObject, or null when that
    /// handle is zero.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      System.IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      DocumentData result = (cPtr == System.IntPtr.Zero) ? null : new DocumentData(cPtr, true);
      if (result != null) result.grab();
      return result;
    }
    /// <summary>
    /// As in the other data-object converters, the property conversion returns the general
    /// ObjectProperty and not a DocumentData-specific property class.
    /// </summary>
    public static object _getProperty(Property p) {
      System.IntPtr cPtr = Property.getCPtr(p).Handle;
      return (cPtr == System.IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
    }
  }
}

} // namespace Syrevex.Api.V3
