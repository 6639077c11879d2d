using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using SelsaVex;

namespace MelnoFen.UserControls
{
    /// <summary>
    /// Camera side
    /// </summary>
    public enum Camera
    {
        /// <summary>
        /// Explicit values 0 and 1 let a side be used as an index.
        /// </summary>
        Left = 0,
        Right = 1
    }



    /// <summary>
    /// Device ready state
    /// </summary>
    public enum DeviceReadyState
    {
        Disconnected,
        TemperatureUnstable,
        Ready
    }



    /// <summary>
    /// Style enum
    /// </summary>
    public enum MyStyleEnum
    {
        /// <summary>
        /// The numbers are not in declaration order: None is 3 and Version3Style is 5, so int
        /// conversions must use these values.
        /// </summary>
        Version0Style = 0,
        Reserve1 = 1,
        Version2Style = 2,
        None = 3,
        VersionInputStyle = 4,
        Version3Style = 5
    }


    public enum CompensationStates
    {
        /// <summary>
        /// Implicit values run 0 to 6 in declaration order, so reordering members changes their
        /// numbers.
        /// </summary>
        Connect,
        Position,
        Positioned,
        Begin,
        Steps,
        Processing,
        Done
    }


    /// <summary>
    /// Compensation user control
    /// </summary>
    public interface ICompensationUserControl
    {
        void UpdateScreenForBegin();
        void OnRunLiveStop();
        void UpdateConnection();
    }
}
