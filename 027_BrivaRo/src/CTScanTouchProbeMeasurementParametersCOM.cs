/*
 * Exposes a touch probe measurement parameter object to COM through pairs of getters and setters.
 * Each accessor calls IsValid first, so use before the field is set throws a
 * NullReferenceException naming the field. Values pass through without range checks.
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
    [Guid("79528ED1-4285-4D37-8C01-0AEB918C5F85")]
    [EventTrackingEnabled(true)]
    [@Description("CTScanTouchProbeMeasurementParametersCOM")]
    public class CTScanTouchProbeMeasurementParametersCOM : ITScanTouchProbeMeasurementParametersCOM
    {
        /// <summary>
        /// Every setter changes this object in place, so other holders of the same object see the
        /// new values.
        /// </summary>
        public TScanTouchProbeMeasurementParameters tScanTouchProbeMeasurementParameters;

        public TScanTouchProbeMeasurementParameters GetTScanTouchProbeMeasurementParameters()
        {
            return tScanTouchProbeMeasurementParameters;
        }

        /// <summary>
        /// Standard deviation is carried as a float and measurement time as an int, so COM callers
        /// must pass those widths.
        /// </summary>
        public float GetTouchProbeMaximumStandardDeviation()
        {
            IsValid();
            return tScanTouchProbeMeasurementParameters.TouchProbeMaximumStandardDeviation;
        }

        public void SetTouchProbeMaximumStandardDeviation(float maximumStandardDeviation)
        {
            IsValid();
            tScanTouchProbeMeasurementParameters.TouchProbeMaximumStandardDeviation = maximumStandardDeviation;
        }

        public int GetTouchProbeMeasurementTime()
        {
            IsValid();
            return tScanTouchProbeMeasurementParameters.TouchProbeMeasurementTime;
        }

        public void SetTouchProbeMeasurementTime(int measurementTime)
        {
            IsValid();
            tScanTouchProbeMeasurementParameters.TouchProbeMeasurementTime = measurementTime;
        }

        /// <summary>
        /// Throws when the wrapped object is null and otherwise returns with no effect.
        /// </summary>
        private void IsValid()
        {
            if (tScanTouchProbeMeasurementParameters == null)
            {
                throw new NullReferenceException("tScanTouchProbeMeasurementParameters cannot be null");
            }
        }
    }
}
