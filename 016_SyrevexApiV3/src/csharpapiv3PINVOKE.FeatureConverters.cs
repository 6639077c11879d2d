/*
 * Wraps native object handles in managed wrapper classes, looked up by a type-name string, for the
 * csharpapiv3PINVOKE layer. Each nested converter has a registration method, marked
 * TypeRegistration, that gives TypeConversionService two factories under one key. _getDO takes a
 * raw IntPtr. _getDS first turns a DataEventSource into a DataObject and reads its handle. Both
 * factories follow one rule: a zero handle yields null, and any other handle yields a new wrapper
 * built with the flag true, on which grab is then called. Most converters also have a _getProperty
 * helper that wraps a Property handle in a generic ObjectProperty built with the flag false.
 */
namespace Syrevex.Api.V3 {
using System;

partial class csharpapiv3PINVOKE {
  /// <summary>
  /// Converter for the key geoapi.datamodel.PlatformBuildInfo, which produces PlatformBuildInfo
  /// wrappers. The other converters below repeat this same shape, changing only the key string and
  /// the wrapper class they construct.
  /// </summary>
  class PlatformBuildInfoConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      // Both registrations use the same key string, so the raw-pointer path and the data-source
      // path produce the same wrapper type. If the key is edited in one call but not the other,
      // the two lookups end up under different names.
      TypeConversionService.registerTypeDO("geoapi.datamodel.PlatformBuildInfo", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.PlatformBuildInfo", _getDS);
    }

    /// <summary>
    /// Factory for the raw-pointer path. It returns object so that one delegate shape fits every
    /// wrapper type, which means callers must cast the result to PlatformBuildInfo.
    /// </summary>
    public static object _getDO(IntPtr cPtr) {
      // IntPtr.Zero is the only value tested. A zero handle becomes null rather than a wrapper
      // around nothing, and any non-zero handle goes to the constructor without further checks.
      PlatformBuildInfo rv = (cPtr == IntPtr.Zero) ? null : new PlatformBuildInfo(cPtr, true);
      // grab is called only on a newly built, non-null wrapper, so a null result returns with no
      // call made on it. Moving grab above the null test would throw a NullReferenceException for
      // every zero handle.
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// Factory for the data-source path. It ends in the same construction as _getDO but must first
    /// get a handle out of the DataEventSource.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      // toDataObject is called on dataSource directly, so a null dataSource throws a
      // NullReferenceException here, before any handle test. The Handle read from getCPtr is then
      // treated exactly like the cPtr argument of _getDO.
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      // From this line on the steps match _getDO. A source whose DataObject handle is zero gives
      // null, and any other handle gives a grabbed PlatformBuildInfo.
      PlatformBuildInfo rv = (cPtr == IntPtr.Zero) ? null : new PlatformBuildInfo(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// Wraps the Property's own handle in a generic ObjectProperty, not in this converter's wrapper
    /// type, so the result is the same kind of object in every converter.
    /// </summary>
    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        // Unlike the two factories, this passes false to the constructor and makes no grab call,
        // so an ObjectProperty is set up differently from the wrappers made by _getDO and _getDS.
        return new ObjectProperty(cPtr, false);
      }

      // Reached only when the Property's handle is IntPtr.Zero; callers get null rather than an
      // ObjectProperty.
      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.datamodel.Geometry and builds Geometry wrappers; here the key's last segment
  /// matches the class name.
  /// </summary>
  class GeometryConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.Geometry", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.Geometry", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      Geometry rv = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// For example, a data source whose DataObject handle is IntPtr.Zero returns null, and a
    /// non-zero handle returns a Geometry that has already been grabbed.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Geometry rv = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key ends in Selection, while the wrapper built is SelectionBase. A search for the class
  /// name will not find the key string, and a search for the key will not find the class name.
  /// </summary>
  class SelectionBaseConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.Selection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.Selection", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      // Both factories here construct SelectionBase, so anything registered under
      // geoapi.datamodel.Selection comes back as that type.
      SelectionBase rv = (cPtr == IntPtr.Zero) ? null : new SelectionBase(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      SelectionBase rv = (cPtr == IntPtr.Zero) ? null : new SelectionBase(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.features.Feature and builds Feature wrappers. The shape converters further
  /// down use other keys in the same geoapi.features namespace.
  /// </summary>
  class FeatureConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.Feature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.Feature", _getDS);
    }

    /// <summary>
    /// Example: a handle of IntPtr.Zero returns null, and any non-zero handle returns a Feature
    /// typed as object that already has grab called on it.
    /// </summary>
    public static object _getDO(IntPtr cPtr) {
      Feature rv = (cPtr == IntPtr.Zero) ? null : new Feature(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Feature rv = (cPtr == IntPtr.Zero) ? null : new Feature(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key geoapi.datamodel.Surface maps to the SurfaceFeature wrapper, so the key and the class
  /// name differ here.
  /// </summary>
  class SurfaceFeatureConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.Surface", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.Surface", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      SurfaceFeature rv = (cPtr == IntPtr.Zero) ? null : new SurfaceFeature(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// The same handle extraction as the other _getDS methods. Only the wrapper class on the next
    /// line sets this one apart.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      SurfaceFeature rv = (cPtr == IntPtr.Zero) ? null : new SurfaceFeature(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.datamodel.DataObjectInstance and produces DataObjectInstance wrappers from
  /// either a raw handle or a data source.
  /// </summary>
  class DataObjectInstanceConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.DataObjectInstance", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.DataObjectInstance", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      DataObjectInstance rv = (cPtr == IntPtr.Zero) ? null : new DataObjectInstance(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      // The DataObject obtained from the source and the DataObjectInstance built from its handle
      // are separate managed objects; the new wrapper is constructed fresh from the handle value.
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      DataObjectInstance rv = (cPtr == IntPtr.Zero) ? null : new DataObjectInstance(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// First of three converters under the geoapi.align namespace. It is followed by
  /// AlignmentFeaturePair and TargetConstraint, which use the same key-to-class naming.
  /// </summary>
  class AlignmentConstraintConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.align.AlignmentConstraint", _getDO);
      TypeConversionService.registerTypeDS("geoapi.align.AlignmentConstraint", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      // A non-zero handle is wrapped as AlignmentConstraint, whatever the native object actually
      // is. No type check happens at this point.
      AlignmentConstraint rv = (cPtr == IntPtr.Zero) ? null : new AlignmentConstraint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      AlignmentConstraint rv = (cPtr == IntPtr.Zero) ? null : new AlignmentConstraint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.align.AlignmentFeaturePair, whose last key segment matches the wrapper class
  /// name.
  /// </summary>
  class AlignmentFeaturePairConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.align.AlignmentFeaturePair", _getDO);
      TypeConversionService.registerTypeDS("geoapi.align.AlignmentFeaturePair", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      AlignmentFeaturePair rv = (cPtr == IntPtr.Zero) ? null : new AlignmentFeaturePair(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// As in the other converters, the data-source factory ends up with the same wrapper type as
    /// the raw-pointer factory registered beside it.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      AlignmentFeaturePair rv = (cPtr == IntPtr.Zero) ? null : new AlignmentFeaturePair(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.align.TargetConstraint. This is the align-namespace counterpart to the
  /// TargetLine and TargetPoint converters near the end.
  /// </summary>
  class TargetConstraintConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.align.TargetConstraint", _getDO);
      TypeConversionService.registerTypeDS("geoapi.align.TargetConstraint", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      TargetConstraint rv = (cPtr == IntPtr.Zero) ? null : new TargetConstraint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TargetConstraint rv = (cPtr == IntPtr.Zero) ? null : new TargetConstraint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// First of three converters under geoapi.cad: a model, followed by edge and face selections.
  /// </summary>
  class CADModelConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.cad.CADModel", _getDO);
      TypeConversionService.registerTypeDS("geoapi.cad.CADModel", _getDS);
    }

    /// <summary>
    /// Example: passing IntPtr.Zero returns null with no CADModel created, and a non-zero handle
    /// returns a grabbed CADModel.
    /// </summary>
    public static object _getDO(IntPtr cPtr) {
      CADModel rv = (cPtr == IntPtr.Zero) ? null : new CADModel(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      CADModel rv = (cPtr == IntPtr.Zero) ? null : new CADModel(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.cad.CADEdgeSelection and builds CADEdgeSelection wrappers with the same null
  /// and grab rules as above.
  /// </summary>
  class CADEdgeSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.cad.CADEdgeSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.cad.CADEdgeSelection", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      CADEdgeSelection rv = (cPtr == IntPtr.Zero) ? null : new CADEdgeSelection(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      CADEdgeSelection rv = (cPtr == IntPtr.Zero) ? null : new CADEdgeSelection(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.cad.CADFaceSelection. It differs from the edge-selection converter only in
  /// the key and the wrapper class.
  /// </summary>
  class CADFaceSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.cad.CADFaceSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.cad.CADFaceSelection", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      CADFaceSelection rv = (cPtr == IntPtr.Zero) ? null : new CADFaceSelection(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      CADFaceSelection rv = (cPtr == IntPtr.Zero) ? null : new CADFaceSelection(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// Like every _getProperty here, it returns ObjectProperty rather than CADFaceSelection, so
    /// callers cannot expect the converter's own type from it.
    /// </summary>
    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key geoapi.curveset.Curves differs from the wrapper name CurveSet, so searching by either
  /// name alone will miss the other.
  /// </summary>
  class CurveSetConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.curveset.Curves", _getDO);
      TypeConversionService.registerTypeDS("geoapi.curveset.Curves", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      CurveSet rv = (cPtr == IntPtr.Zero) ? null : new CurveSet(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// The Handle taken from the source's DataObject goes through the same zero test as in _getDO
    /// before a CurveSet is built.
    /// </summary>
    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      CurveSet rv = (cPtr == IntPtr.Zero) ? null : new CurveSet(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.curveset.CurveSelection, the second converter in the curveset namespace,
  /// whose key matches its class name.
  /// </summary>
  class CurveSelectionConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.curveset.CurveSelection", _getDO);
      TypeConversionService.registerTypeDS("geoapi.curveset.CurveSelection", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      CurveSelection rv = (cPtr == IntPtr.Zero) ? null : new CurveSelection(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      CurveSelection rv = (cPtr == IntPtr.Zero) ? null : new CurveSelection(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// From here on, most geoapi.features keys end in Feature while the wrapper class drops that
  /// suffix, so ConeFeature builds Cone. PointFeature keeps the suffix in both names, and
  /// CoordinateSystem and FittingConstraint have no suffix in either.
  /// </summary>
  class ConeConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.ConeFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.ConeFeature", _getDS);
    }

    /// <summary>
    /// Example: a zero cPtr returns null. A non-zero cPtr returns a Cone typed as object that has
    /// already been grabbed, so callers must cast to Cone.
    /// </summary>
    public static object _getDO(IntPtr cPtr) {
      Cone rv = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Cone rv = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.features.CoordinateSystem. Its key has no Feature suffix, and it matches the
  /// wrapper class name exactly.
  /// </summary>
  class CoordinateSystemConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.CoordinateSystem", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.CoordinateSystem", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      CoordinateSystem rv = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      CoordinateSystem rv = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key CylinderFeature builds Cylinder, following the suffix-dropping rule described for
  /// Cone.
  /// </summary>
  class CylinderConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.CylinderFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.CylinderFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      Cylinder rv = (cPtr == IntPtr.Zero) ? null : new Cylinder(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      // A null dataSource fails on toDataObject here, before any Cylinder can be built, exactly as
      // in the other _getDS methods.
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Cylinder rv = (cPtr == IntPtr.Zero) ? null : new Cylinder(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.features.FittingConstraint, with the key and class name matching and no
  /// Feature suffix.
  /// </summary>
  class FittingConstraintConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.FittingConstraint", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.FittingConstraint", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      FittingConstraint rv = (cPtr == IntPtr.Zero) ? null : new FittingConstraint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      FittingConstraint rv = (cPtr == IntPtr.Zero) ? null : new FittingConstraint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key OvalSlotFeature builds OvalSlot. It is one of three slot converters, alongside
  /// RectangularSlot and RoundedSlot.
  /// </summary>
  class OvalSlotConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.OvalSlotFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.OvalSlotFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      OvalSlot rv = (cPtr == IntPtr.Zero) ? null : new OvalSlot(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      OvalSlot rv = (cPtr == IntPtr.Zero) ? null : new OvalSlot(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key ParallelPlanesFeature builds ParallelPlanes, separate from the single-plane converter
  /// that follows.
  /// </summary>
  class ParallelPlanesConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.ParallelPlanesFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.ParallelPlanesFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      ParallelPlanes rv = (cPtr == IntPtr.Zero) ? null : new ParallelPlanes(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      ParallelPlanes rv = (cPtr == IntPtr.Zero) ? null : new ParallelPlanes(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key PlaneFeature builds Plane. A handle registered under this key never yields
  /// ParallelPlanes.
  /// </summary>
  class PlaneConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.PlaneFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.PlaneFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      Plane rv = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Plane rv = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// An exception to the suffix rule: the key PointFeature builds a class that is also named
  /// PointFeature.
  /// </summary>
  class PointFeatureConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.PointFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.PointFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      PointFeature rv = (cPtr == IntPtr.Zero) ? null : new PointFeature(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      PointFeature rv = (cPtr == IntPtr.Zero) ? null : new PointFeature(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key RectangularSlotFeature builds RectangularSlot, with the same null handling and grab
  /// order as the other factories.
  /// </summary>
  class RectangularSlotConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.RectangularSlotFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.RectangularSlotFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      RectangularSlot rv = (cPtr == IntPtr.Zero) ? null : new RectangularSlot(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      RectangularSlot rv = (cPtr == IntPtr.Zero) ? null : new RectangularSlot(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key RoundedSlotFeature builds RoundedSlot, the last of the three slot converters.
  /// </summary>
  class RoundedSlotConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.RoundedSlotFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.RoundedSlotFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      RoundedSlot rv = (cPtr == IntPtr.Zero) ? null : new RoundedSlot(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      RoundedSlot rv = (cPtr == IntPtr.Zero) ? null : new RoundedSlot(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key SphereFeature builds Sphere.
  /// </summary>
  class SphereConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.SphereFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.SphereFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      Sphere rv = (cPtr == IntPtr.Zero) ? null : new Sphere(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Sphere rv = (cPtr == IntPtr.Zero) ? null : new Sphere(cPtr, true);
      if (rv != null) rv.grab();
      // The returned Sphere is already grabbed, so callers receive it ready to use rather than
      // calling grab themselves.
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key TorusFeature builds Torus.
  /// </summary>
  class TorusConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.TorusFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.TorusFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      Torus rv = (cPtr == IntPtr.Zero) ? null : new Torus(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      Torus rv = (cPtr == IntPtr.Zero) ? null : new Torus(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key TargetLineFeature builds TargetLine. It pairs with the TargetPoint converter that
  /// follows.
  /// </summary>
  class TargetLineConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.TargetLineFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.TargetLineFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      TargetLine rv = (cPtr == IntPtr.Zero) ? null : new TargetLine(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TargetLine rv = (cPtr == IntPtr.Zero) ? null : new TargetLine(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// The key TargetPointFeature builds TargetPoint, the last of the geoapi.features converters.
  /// </summary>
  class TargetPointConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.features.TargetPointFeature", _getDO);
      TypeConversionService.registerTypeDS("geoapi.features.TargetPointFeature", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      TargetPoint rv = (cPtr == IntPtr.Zero) ? null : new TargetPoint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      TargetPoint rv = (cPtr == IntPtr.Zero) ? null : new TargetPoint(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  /// <summary>
  /// Registers geoapi.datamodel.FileOpenOptions. It wraps options objects rather than geometry, but
  /// follows the identical handle and grab rules.
  /// </summary>
  class FileOpenOptionsConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      TypeConversionService.registerTypeDO("geoapi.datamodel.FileOpenOptions", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.FileOpenOptions", _getDS);
    }

    public static object _getDO(IntPtr cPtr) {
      FileOpenOptions rv = (cPtr == IntPtr.Zero) ? null : new FileOpenOptions(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    public static object _getDS(DataEventSource dataSource) {
      IntPtr cPtr = DataObject.getCPtr(dataSource.toDataObject()).Handle;
      FileOpenOptions rv = (cPtr == IntPtr.Zero) ? null : new FileOpenOptions(cPtr, true);
      if (rv != null) rv.grab();
      return rv;
    }

    /// <summary>
    /// Only the Property's handle is tested here. The Property argument itself is passed straight
    /// to getCPtr.
    /// </summary>
    public static object _getProperty(Property p) {
      IntPtr cPtr = Property.getCPtr(p).Handle;
      if (cPtr != IntPtr.Zero) {
        return new ObjectProperty(cPtr, false);
      }

      return null;
    }
  }

  partial class FileSaveOptionsConverter {
    [TypeRegistration]
    public static void registerTypeConversion() {
      // Registers the FileSaveOptions key with this class's own _getDO and _getDS, in the same
      // DO-then-DS order as every other converter.
      TypeConversionService.registerTypeDO("geoapi.datamodel.FileSaveOptions", _getDO);
      TypeConversionService.registerTypeDS("geoapi.datamodel.FileSaveOptions", _getDS);
    }
  }
}

}
