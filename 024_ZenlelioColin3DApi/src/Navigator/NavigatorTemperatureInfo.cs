/*
 * Reports the sensor temperature and the remaining preparation time, with a flag that says whether
 * that time is valid.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorTemperatureInfo
    {
        [DataMember]
        public bool IsRemainingPreparationTimeValid { get; set; }

        /// <summary>
        /// A missing value becomes TimeSpan.Zero, so a zero here only carries meaning together with
        /// the flag above.
        /// </summary>
        [DataMember]
        public TimeSpan RemainingPreparationTime { get; set; }

        [DataMember]
        public double SensorTemperature { get; set; }
    }
}
