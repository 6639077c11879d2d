using System;
using System.Runtime.CompilerServices;

namespace Syrevex.Api.V3
{
    internal partial class csharpapiv3PINVOKE
    {
        /// <summary>
        /// Registers the type conversions for a VertexSelection object
        /// </summary>
        private class VertexSelectionConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.VertexSelection", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.VertexSelection", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                VertexSelection dObj = (cPtr == IntPtr.Zero) ? null : new VertexSelection(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                VertexSelection dObj = (cPtr == IntPtr.Zero) ? null : new VertexSelection(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a ValidateInfo object
        /// </summary>
        private class ValidateInfoConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.ValidateInfo", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.ValidateInfo", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                ValidateInfo dObj = (cPtr == IntPtr.Zero) ? null : new ValidateInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                ValidateInfo dObj = (cPtr == IntPtr.Zero) ? null : new ValidateInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a ValidateMeshInfo object
        /// </summary>
        private class ValidateMeshInfoConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.ValidateMeshInfo", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.ValidateMeshInfo", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                ValidateMeshInfo dObj = (cPtr == IntPtr.Zero) ? null : new ValidateMeshInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                ValidateMeshInfo dObj = (cPtr == IntPtr.Zero) ? null : new ValidateMeshInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a CompensationInfo object
        /// </summary>
        private class CompensationInfoConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.CompensationInfo", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.CompensationInfo", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                CompensationInfo dObj = (cPtr == IntPtr.Zero) ? null : new CompensationInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                CompensationInfo dObj = (cPtr == IntPtr.Zero) ? null : new CompensationInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a MaterialInfo object
        /// </summary>
        private class MaterialInfoConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.MaterialInfo", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.MaterialInfo", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                MaterialInfo dObj = (cPtr == IntPtr.Zero) ? null : new MaterialInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                MaterialInfo dObj = (cPtr == IntPtr.Zero) ? null : new MaterialInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a Validation object
        /// </summary>
        private class ValidationConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.Validation", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.Validation", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                Validation dObj = (cPtr == IntPtr.Zero) ? null : new Validation(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                Validation dObj = (cPtr == IntPtr.Zero) ? null : new Validation(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a ValidationOK object
        /// </summary>
        private class ValidationOKConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.ValidationOK", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.ValidationOK", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                ValidationOK dObj = (cPtr == IntPtr.Zero) ? null : new ValidationOK(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                ValidationOK dObj = (cPtr == IntPtr.Zero) ? null : new ValidationOK(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a ValidationFail object
        /// </summary>
        private class ValidationFailConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.ValidationFail", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.ValidationFail", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                ValidationFail dObj = (cPtr == IntPtr.Zero) ? null : new ValidationFail(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                ValidationFail dObj = (cPtr == IntPtr.Zero) ? null : new ValidationFail(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a ColorSamples object
        /// </summary>
        private class ColorSamplesConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.ColorSamples", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.ColorSamples", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                ColorSamples dObj = (cPtr == IntPtr.Zero) ? null : new ColorSamples(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                ColorSamples dObj = (cPtr == IntPtr.Zero) ? null : new ColorSamples(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a BRepTopology object
        /// </summary>
        private class BRepTopologyConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.mesh.BRepTopology", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.mesh.BRepTopology", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                BRepTopology dObj = (cPtr == IntPtr.Zero) ? null : new BRepTopology(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                BRepTopology dObj = (cPtr == IntPtr.Zero) ? null : new BRepTopology(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a Arc object
        /// </summary>
        private class ArcConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.features.ArcCurve", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.features.ArcCurve", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                Arc dObj = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                Arc dObj = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a CompositeCurve object
        /// </summary>
        private class CompositeCurveConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.CompositeCurve", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.CompositeCurve", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                CompositeCurve dObj = (cPtr == IntPtr.Zero) ? null : new CompositeCurve(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                CompositeCurve dObj = (cPtr == IntPtr.Zero) ? null : new CompositeCurve(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a DraftedSurface object
        /// </summary>
        private class DraftedSurfaceConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.DraftedSurface", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.DraftedSurface", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                DraftedSurface dObj = (cPtr == IntPtr.Zero) ? null : new DraftedSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                DraftedSurface dObj = (cPtr == IntPtr.Zero) ? null : new DraftedSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a ExtrudedSurface object
        /// </summary>
        private class ExtrudedSurfaceConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.ExtrudedSurface", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.ExtrudedSurface", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                ExtrudedSurface dObj = (cPtr == IntPtr.Zero) ? null : new ExtrudedSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                ExtrudedSurface dObj = (cPtr == IntPtr.Zero) ? null : new ExtrudedSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a Line object
        /// </summary>
        private class LineConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.features.LineFeature", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.features.LineFeature", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                Line dObj = (cPtr == IntPtr.Zero) ? null : new Line(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                Line dObj = (cPtr == IntPtr.Zero) ? null : new Line(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a NurbsCurve object
        /// </summary>
        private class NurbsCurveConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.NurbCurve", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.NurbCurve", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                NurbsCurve dObj = (cPtr == IntPtr.Zero) ? null : new NurbsCurve(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                NurbsCurve dObj = (cPtr == IntPtr.Zero) ? null : new NurbsCurve(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a NurbsSurface object
        /// </summary>
        private class NurbsSurfaceConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.NurbSurface", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.NurbSurface", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                NurbsSurface dObj = (cPtr == IntPtr.Zero) ? null : new NurbsSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                NurbsSurface dObj = (cPtr == IntPtr.Zero) ? null : new NurbsSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a Polyline object
        /// </summary>
        private class PolylineConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.PolylineCurve", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.PolylineCurve", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                Polyline dObj = (cPtr == IntPtr.Zero) ? null : new Polyline(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                Polyline dObj = (cPtr == IntPtr.Zero) ? null : new Polyline(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a RegionSet object
        /// </summary>
        private class RegionSetConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.RegionSet", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.RegionSet", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                RegionSet dObj = (cPtr == IntPtr.Zero) ? null : new RegionSet(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                RegionSet dObj = (cPtr == IntPtr.Zero) ? null : new RegionSet(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a RotationalSurface object
        /// </summary>
        private class RotationalSurfaceConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.RotationalSurface", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.RotationalSurface", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                RotationalSurface dObj = (cPtr == IntPtr.Zero) ? null : new RotationalSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                RotationalSurface dObj = (cPtr == IntPtr.Zero) ? null : new RotationalSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a SurfaceCompareInfo object
        /// </summary>
        private class SurfaceCompareInfoConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.SurfaceCompareInfo", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.SurfaceCompareInfo", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                SurfaceCompareInfo dObj = (cPtr == IntPtr.Zero) ? null : new SurfaceCompareInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                SurfaceCompareInfo dObj = (cPtr == IntPtr.Zero) ? null : new SurfaceCompareInfo(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a SweepSurface object
        /// </summary>
        private class SweepSurfaceConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.surfacing.SweepSurface", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.surfacing.SweepSurface", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                SweepSurface dObj = (cPtr == IntPtr.Zero) ? null : new SweepSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                SweepSurface dObj = (cPtr == IntPtr.Zero) ? null : new SweepSurface(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a SurfResultData object
        /// </summary>
        private class SurfResultDataConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                SurfResultData dObj = (cPtr == IntPtr.Zero) ? null : new SurfResultData(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                SurfResultData dObj = (cPtr == IntPtr.Zero) ? null : new SurfResultData(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a Points object
        /// </summary>
        private class PointsConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.points.Points", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.points.Points", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                Points dObj = (cPtr == IntPtr.Zero) ? null : new Points(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                Points dObj = (cPtr == IntPtr.Zero) ? null : new Points(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a PointSelection object
        /// </summary>
        private class PointSelectionConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.points.PointSelection", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.points.PointSelection", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                PointSelection dObj = (cPtr == IntPtr.Zero) ? null : new PointSelection(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                PointSelection dObj = (cPtr == IntPtr.Zero) ? null : new PointSelection(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
        /// <summary>
        /// Registers the type conversions for a VoxelSpace object
        /// </summary>
        private class VoxelSpaceConverter 
        {
			/// <summary>
			/// Does all registration this class is responsible for
			/// </summary>
			[TypeRegistration()]
            public static void registerTypeConversion()
            {
            /**
             * register the DataObject conversion
             */
                TypeConversionService.registerTypeDO( 
                    "geoapi.voxelspace.VoxelSpace", 
                    new TypeConversionService.ConvertDO( _getDO ) 
                    );

            /**
             * register the DataSource conversion
             */
                TypeConversionService.registerTypeDS( 
                    "geoapi.voxelspace.VoxelSpace", 
                    new TypeConversionService.ConvertDS( _getDS ) 
                    );
            }

			/// <summary>
			/// Returns the proper object for the given pointer or null of the pointer is null.
			/// </summary>
			/// <param name="cPtr">
			/// the pointer to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given pointer or null of the pointer is null.
			/// </returns>
            public static object _getDO(IntPtr cPtr)
            {
                VoxelSpace dObj = (cPtr == IntPtr.Zero) ? null : new VoxelSpace(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

			/// <summary>
			/// Returns the proper object for the given DataEventSource or null if the source is null.
			/// </summary>
			/// <param name="dataSource">
			/// the data source to be cast
			/// </param>
			/// <returns>
			/// The proper object for the given source or null if the source is null.
			/// </returns>
            public static object _getDS(DataEventSource dataSource) 
            {
                IntPtr cPtr = DataObject.getCPtr( dataSource.toDataObject() ).Handle;
                VoxelSpace dObj = (cPtr == IntPtr.Zero) ? null : new VoxelSpace(cPtr, true);
                if (dObj != null) dObj.grab();
                return dObj;
            }

            public static object _getProperty(Property p)
            {
                IntPtr cPtr = Property.getCPtr(p).Handle;
                return (cPtr == IntPtr.Zero) ? null : new ObjectProperty(cPtr, false);
            }
        }
    }
}
