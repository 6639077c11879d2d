/*
 * Wraps a tracker temperature response for COM so a client can read the latest temperature and the
 * lower and upper calibrated thresholds. ConvertResponseCOM creates it from the result of Process.
 * The three value readers each call IsValid first, while the two raw getters return the field
 * unchecked.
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
    [Guid("65549431-512E-4139-B226-22DEC53E82D5")]
    [EventTrackingEnabled(true)]
    [@Description("CTScanTrackerGetTemperatureInformationResponseCOM")]
    public class CTScanTrackerGetTemperatureInformationResponseCOM : ITScanTrackerGetTemperatureInformationResponseCOM, IResponseCOM
    {
        /// <summary>
        /// Assigned by ConvertResponseCOM after a type match, so it is non-null on that path.
        /// </summary>
        public TScanTrackerGetTemperatureInformationResponse tScanTrackerGetTemperatureInformationResponse;

        public Response GetResponse()
        {
            return GetTScanTrackerGetTemperatureInformationResponse();
        }

        public TScanTrackerGetTemperatureInformationResponse GetTScanTrackerGetTemperatureInformationResponse()
        {
            return tScanTrackerGetTemperatureInformationResponse;
        }

        /// <summary>
        /// Comparing this value with the two thresholds below is left to the caller; no such check
        /// happens here.
        /// </summary>
        public double GetLatestTemperature()
        {
            IsValid();
            return tScanTrackerGetTemperatureInformationResponse.LatestTemperature;
        }

        public double GetLowerCalibratedTemperatureThreshold()
        {
            IsValid();
            return tScanTrackerGetTemperatureInformationResponse.LowerCalibratedTemperatureThreshold;
        }

        public double GetUpperCalibratedTemperatureThreshold()
        {
            IsValid();
            return tScanTrackerGetTemperatureInformationResponse.UpperCalibratedTemperatureThreshold;
        }

        /// <summary>
        /// Throws a NullReferenceException naming the field when it is null, and otherwise returns
        /// with no effect.
        /// </summary>
        private void IsValid()
        {
            if (tScanTrackerGetTemperatureInformationResponse == null)
            {
                throw new NullReferenceException("tScanTrackerGetTemperatureInformationResponse cannot be null");
            }
        }
    }
}
