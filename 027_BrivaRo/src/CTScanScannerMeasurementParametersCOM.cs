/*
 * Exposes the values of a scanner measurement parameter object to COM as pairs of getters and
 * setters. Each accessor calls IsValid first, so any use before the public field is assigned
 * throws a NullReferenceException that names the field. Only the raw getter skips that check.
 * Values pass through unchanged, with no range or unit checks here.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using Description = System.EnterpriseServices.DescriptionAttribute;
using ClassInterfaceType = System.Runtime.InteropServices.ClassInterfaceType;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("09099A78-1CC9-4B06-A836-6ADB8A914FF5")]
    [EventTrackingEnabled(true)]
    [@Description("CTScanScannerMeasurementParametersCOM")]
    public class CTScanScannerMeasurementParametersCOM : ITScanScannerMeasurementParametersCOM
    {
        /// <summary>
        /// The only state in this class. Every setter writes straight into this object, so anyone
        /// else holding the same object sees the change.
        /// </summary>
        public TScanScannerMeasurementParameters tScanScannerMeasurementParameters;

        public TScanScannerMeasurementParameters GetTScanScannerMeasurementParameters()
        {
            return tScanScannerMeasurementParameters;
        }

        public double GetExposureTime()
        {
            IsValid();
            return tScanScannerMeasurementParameters.ExposureTime;
        }

        public void SetExposureTime(double exposureTime)
        {
            IsValid();
            tScanScannerMeasurementParameters.ExposureTime = exposureTime;
        }

        public double GetMaxChordError()
        {
            IsValid();
            return tScanScannerMeasurementParameters.MaxChordError;
        }

        public void SetMaxChordError(double maxChordError)
        {
            IsValid();
            tScanScannerMeasurementParameters.MaxChordError = maxChordError;
        }

        /// <summary>
        /// The enum value passes through as it is, with no check here that it is a defined member.
        /// </summary>
        public TScanReflectionFilterType GetReflectionFilterType()
        {
            IsValid();
            return tScanScannerMeasurementParameters.ReflectionFilterType;
        }

        public void SetReflectionFilterType(TScanReflectionFilterType reflectionFilterType)
        {
            IsValid();
            tScanScannerMeasurementParameters.ReflectionFilterType = reflectionFilterType;
        }

        /// <summary>
        /// MaxAOI and MaxGap are float while exposure time and chord error are double, so COM
        /// callers must use the matching width.
        /// </summary>
        public float GetMaxAOI()
        {
            IsValid();
            return tScanScannerMeasurementParameters.MaxAOI;
        }

        public void SetMaxAOI(float maxAOI)
        {
            IsValid();
            tScanScannerMeasurementParameters.MaxAOI = maxAOI;
        }

        public float GetMaxGap()
        {
            IsValid();
            return tScanScannerMeasurementParameters.MaxGap;
        }

        public void SetMaxGap(float maxGap)
        {
            IsValid();
            tScanScannerMeasurementParameters.MaxGap = maxGap;
        }

        /// <summary>
        /// Any int is stored and returned as it is; no clamp to a percentage range is applied here.
        /// </summary>
        public int GetScanLineWidthPercentage()
        {
            IsValid();
            return tScanScannerMeasurementParameters.ScanLineWidthPercentage;
        }

        public void SetScanLineWidthPercentage(int scanLineWidthPercentage)
        {
            IsValid();
            tScanScannerMeasurementParameters.ScanLineWidthPercentage = scanLineWidthPercentage;
        }

        /// <summary>
        /// Returns nothing. It throws when the wrapped object is null and otherwise has no effect.
        /// </summary>
        private void IsValid()
        {
            if (tScanScannerMeasurementParameters == null)
            {
                throw new NullReferenceException("tScanScannerMeasurementParameters cannot be null");
            }
        }
    }
}
