using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.Base;
using Zenlelio.Colin3D.Api.TScan;
using System.EnterpriseServices;

namespace BrivaRo
{
    public class LogSystem
    {
        /// <summary>
        /// The date in the file name is fixed once, when the type is first used, so a process that
        /// runs past midnight keeps writing to the file of the day it started. A log written on 2
        /// May therefore goes to "Logs\Name 2024-05-02.log" until restart.
        /// </summary>
        private static string FilePath = Application.StartupPath + "\\Logs\\Name " + DateTime.Today.ToString("yyyy-MM-dd") + ".log";
        private static string DirPath = Application.StartupPath + "\\Logs";

        public static void Log(string str)
        {
            System.IO.DirectoryInfo DirInfo = new System.IO.DirectoryInfo(DirPath);
            System.IO.FileInfo FileInfo = new System.IO.FileInfo(FilePath);

            // Every call reopens the file, so each line is written and closed before Log returns.
            try
            {
                if (!DirInfo.Exists)
                {
                    System.IO.Directory.CreateDirectory(DirPath);
                }
                if (!FileInfo.Exists)
                {
                    // Creating the file and appending to it write the same line format. The first
                    // line of a day simply starts the file.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(FilePath))
                    {
                        string strHead = string.Format("[{0}] : {1}", GetDateTime(), str);

                        sw.WriteLine(strHead);
                        sw.Close();
                    }
                }
                else
                {
                    using (System.IO.StreamWriter sw2 = System.IO.File.AppendText(FilePath))
                    {
                        string strHead = string.Format("[{0}] : {1}", GetDateTime(), str);

                        sw2.WriteLine(strHead);
                        sw2.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                // Logging failures are reported in a blocking message box and are not rethrown to
                // the caller.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private static string GetDateTime()
        {
            DateTime myDateTime = System.DateTime.Now;
            string TimeNow;
            // The time is written with seconds, then a colon and three-digit milliseconds. For
            // example, 7 ms after 12:30:05 gives "12:30:05:007".
            TimeNow = myDateTime.ToString("yyyy-MM-dd HH:mm:ss") + ":" + myDateTime.Millisecond.ToString("000");
            return TimeNow;
        }
    }

    /**
     * Callback data for touch probe buttons.
     * @see Zenlelio.Colin3D.Api.TScan.TouchProbeButtonType
     * @see Zenlelio.Colin3D.Api.TScan.TouchProbeButtonAction
     * @see Zenlelio.Colin3D.Api.TScan.ITScanCallback#TScanTouchProbeButton(TScanTouchProbeButtonCallbackData)
     */
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanTouchProbeButtonDataCOM")]
    [Guid("02202E75-14CE-4F0E-B1B6-DBA50740F59F")]
    public class CTScanTouchProbeButtonDataCOM : ITScanTouchProbeButtonDataCOM
    {
        /// <summary>
        /// These are settable after construction, so COM clients may change what the getters
        /// return.
        /// </summary>
        public TouchProbeButtonType buttonType { get; set; }
        public TouchProbeButtonAction buttonAction { get; set; }

        public CTScanTouchProbeButtonDataCOM(TouchProbeButtonType inButtonType, TouchProbeButtonAction inButtonAction)
        {
            buttonType = inButtonType;
            buttonAction = inButtonAction;
        }

        /// <summary>
        /// Touch probe Button type
        /// </summary>
        /// <returns>Touch probe Button type</returns>
        public Zenlelio.Colin3D.Api.TScan.TouchProbeButtonType GetProbeButtonType()
        {
            return buttonType;
        }

        /// <summary>
        /// Touch probe button action
        /// </summary>
        /// <returns>Touch probe button action</returns>
        public Zenlelio.Colin3D.Api.TScan.TouchProbeButtonAction GetProbeButtonAction()
        {
            return buttonAction;
        }
    }

    /**
     * Callback data for sensor position.
     * @see Zenlelio.Colin3D.Api.TScan.ITScanCallback#TScanSensorPosition(TScanSensorPositionCallbackData)
     */
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanSensorPositionDataCOM")]
    [Guid("3ABB67A9-A72F-4997-9903-BA0B6B338148")]
    public class CTScanSensorPositionDataCOM : ITScanSensorPositionDataCOM
    {
        /// <summary>
        /// The same array instance is returned by GetSensorPosition4x4Matrix, so a caller's changes
        /// to it are visible here.
        /// </summary>
        public double[] Pos { get; set; }

        /// <summary>
        /// CTScanSensorPositionDataCOM
        /// </summary>
        /// <param name="Transformation">Transformation</param>
        public CTScanSensorPositionDataCOM(ref Matrix4 Transformation)
        {
            // The layout is row-major, 16 values. Index r*4+c holds Mrc, so indexes 3, 7 and 11
            // carry the translation.
            Pos = new double[16];

            Pos[0] = Transformation.M00;  Pos[1] = Transformation.M01;  Pos[2] = Transformation.M02;    Pos[3] = Transformation.M03;
            Pos[4] = Transformation.M10;  Pos[5] = Transformation.M11;  Pos[6] = Transformation.M12;    Pos[7] = Transformation.M13;
            Pos[8] = Transformation.M20;  Pos[9] = Transformation.M21;  Pos[10] = Transformation.M22;   Pos[11] = Transformation.M23;
            Pos[12] = Transformation.M30; Pos[13] = Transformation.M31; Pos[14] = Transformation.M32;   Pos[15] = Transformation.M33;
            
        }

        /// <summary>
        /// Sensor position, transformation matrix 4x4
        /// </summary>
        public double[] GetSensorPosition4x4Matrix()
        {
            return Pos;
        }
    }

    /**
     * Callback data for touch probe data.
     * @see Zenlelio.Colin3D.Api.TScan.ITScanCallback#TScanTouchProbeDataAcquisition(TScanTouchProbeDataAcquisitionCallbackData)
     */
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanTouchProbeDataCOM")]
    [Guid("DDC62A65-6107-4B4F-8227-988C6960DF47")]
    public class CTScanTouchProbeDataCOM : ITScanTouchProbeDataCOM
    {
        public double[] Pos { get; set; }
        public double[] Dir { get; set; }

        public CTScanTouchProbeDataCOM(ref TScanTouchProbeDataAcquisitionCallbackData probeData)
        {
            // A missing Vertex yields the point (0,0,0). Callers cannot tell this apart from a
            // real reading at the origin.
            Pos = new double[3];
            if(probeData.Vertex == null)
            {
                Pos[0] = 0;
                Pos[1] = 0;
                Pos[2] = 0;
            }
            else
            {
                Pos[0] = probeData.Vertex.X;
                Pos[1] = probeData.Vertex.Y;
                Pos[2] = probeData.Vertex.Z;
            }

            // A missing ProbingDirection yields (0,0,0), which is not a unit vector. Callers that
            // normalise it must handle zero length.
            Dir = new double[3];
            if(probeData.ProbingDirection == null)
            {
                Dir[0] = 0;
                Dir[1] = 0;
                Dir[2] = 0;
            }
            else
            {
                Dir[0] = probeData.ProbingDirection.X;
                Dir[1] = probeData.ProbingDirection.Y;
                Dir[2] = probeData.ProbingDirection.Z;
            }
        }

        /// <summary>
        /// Touch probe position
        /// </summary>
        public double[] GetTouchProbePosition()
        {
            return Pos;
        }

        /// <summary>
        /// Touch probe orientation
        /// </summary>
        public double[] GetTouchProbeDirection()
        {
            return Dir;
        }
    }

    /// <summary>
    /// 一个回调接口的类
    /// </summary>
    [ComVisible(true)]
    [Guid("c9f685ea-3388-3ff5-958a-3234d08587c1")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CZEISSServer : IZEISSServer,IColin3DCallback
    {
        #region 事件与其他方法

        /// <summary>
        /// 开一个线程用来回调C++的类
        /// </summary>
        private Thread thCall = null;

        /// <summary>
        /// 事件控制列表
        /// </summary>
        public List<IZEISSServerEvents> m_listeners = new List<IZEISSServerEvents>();

        /// <summary>
        /// 创建一个数据队列来保存回调过来的数据
        /// </summary>
        public Queue<CallbackData> callbackDatas = new Queue<CallbackData>();

        /// <summary>
        /// CZEISSServer
        /// </summary>
        public CZEISSServer()
        {
            //创建线程并且开启
            thCall = new Thread(new ThreadStart(threadFunc));
            // A background thread does not keep the process alive, so the polling loop needs no
            // explicit shutdown on exit.
            thCall.IsBackground = true;  //是否设置为后台线程比较好，如果设置为后台线程，以后可以不用再去关闭这个线程
            thCall.Start();  //开始
            if (thCall == null)
                throw new NullReferenceException("Thread cannot be null");
        }

        /// <summary>
        /// ~CZEISSServer
        /// </summary>
        ~CZEISSServer()
        {
            // Runs only when the garbage collector finalizes the server. Abort raises
            // ThreadAbortException inside threadFunc, which its catch block receives before Join
            // returns.
            thCall.Abort();//让当前线程停止活动
            thCall.Join();//阻塞当前线程，使其等待调用此方法的线程终止后再继续执行
        }

        /// <summary>
        /// 线程要执行的方法函数
        /// </summary>
        private void threadFunc()
        {
            while (true)
            {
                //这里应该要不断的访问这个queue,如果得不到就一直等待，不然可能回掉用的函数会主动停止的
                try
                {
                    // The queue is polled every millisecond rather than waited on, so an idle
                    // bridge still wakes about a thousand times a second.
                    Thread.Sleep(1);
                    int nSize;
                    // Count and Dequeue take the lock separately. This works only because this
                    // thread is the one consumer. Callback only enqueues, so a non-zero count
                    // cannot drop to zero before the Dequeue below.
                    lock (callbackDatas) { nSize = callbackDatas.Count; }
                    if (nSize > 0)
                    {
                        CallbackData callbackData;
                        // Items are handled one per loop pass, in arrival order. A burst of
                        // callbacks is drained at no more than one item per sleep.
                        lock (callbackDatas) { callbackData = callbackDatas.Dequeue(); }

                        TScanScannerDataAcquisitionCallbackData castDataAcqCallData = callbackData as TScanScannerDataAcquisitionCallbackData;
                        // A scanner callback with an empty ScanLines array matches none of the
                        // later casts either, so it is dropped without notifying anyone.
                        if (castDataAcqCallData != null && castDataAcqCallData.ScanLines.Length > 0)
                        {
                            //触发数据获取事件
                            CTScanScannerLineDataCOM scanLineCOM = new CTScanScannerLineDataCOM();
                            TScanScanLine scanLine = null;
                            foreach (TScanScanLine itScan in castDataAcqCallData.ScanLines)
                            {
                                scanLine = itScan;
                                if (null != scanLine)
                                {
                                    scanLineCOM.Set(ref scanLine);

                                    // A copy of m_listeners is taken under its lock, so AddEvent may
                                    // change the list from the caller's thread meanwhile.
                                    foreach (IZEISSServerEvents itEvent in GetListeners())
                                    {
                                        if (null != itEvent)
                                            itEvent.TScanScannerDataAcquisition(scanLineCOM);
                                    }

                                    // Lines after one flagged IsLastLine in the same array are
                                    // never forwarded.
                                    if (scanLine.IsLastLine == true)
                                    {
                                        break;
                                    }
                                }
                            }

                            continue;
                        }

                        TScanTouchProbeDataAcquisitionCallbackData castProbeDataCallData = callbackData as TScanTouchProbeDataAcquisitionCallbackData;
                        if (castProbeDataCallData != null)
                        {
                            // Invalid probe readings are discarded without any notification.
                            if (castProbeDataCallData.IsValid == false)
                            {
                                continue;
                            }
                            //触发数据获取事件
                            CTScanTouchProbeDataCOM scanProbeCOM = new CTScanTouchProbeDataCOM(ref castProbeDataCallData);
              
                            foreach (IZEISSServerEvents itEvent in GetListeners())
                            {
                                if (null != itEvent)
                                    itEvent.TScanTouchProbeDataAcquisition(scanProbeCOM); 
                            }

                            continue;
                        }
                        
                        TScanTouchProbeButtonCallbackData castProbeButtonCallData = callbackData as TScanTouchProbeButtonCallbackData;
                        if (castProbeButtonCallData!= null)
                        {
                            //触发数据获取事件
                            CTScanTouchProbeButtonDataCOM scanProbeButtonCOM = new CTScanTouchProbeButtonDataCOM(castProbeButtonCallData.ButtonType, castProbeButtonCallData.ButtonAction);

                            foreach (IZEISSServerEvents itEvent in GetListeners())
                            {
                                if (null != itEvent)
                                    itEvent.TScanTouchProbeButton(scanProbeButtonCOM);
                            }
                            continue;
                        }

                        TScanSensorPositionCallbackData castPosCallData = callbackData as TScanSensorPositionCallbackData;
                        if (castPosCallData != null)
                        {
                            // A pose whose translation column (M03, M13, M23) is all zero is
                            // treated as having no position and skipped. Only the first entry of
                            // Transformations is ever forwarded.
                            if (castPosCallData.Transformations[0].M03 == 0 && castPosCallData.Transformations[0].M13 == 0 && castPosCallData.Transformations[0].M23 == 0)
                            {
                                continue;
                            }

                            //触发数据获取事件
                            CTScanSensorPositionDataCOM scanPosCOM = new CTScanSensorPositionDataCOM(ref castPosCallData.Transformations[0]);

                            foreach (IZEISSServerEvents itEvent in GetListeners())
                            {
                                if (null != itEvent)
                                    itEvent.TScanSensorPosition(scanPosCOM);
                            }
                        }
                    }
                }                
                catch (ThreadAbortException)
                {
                    // The finalizer stops the thread this way: no error to show.
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }           
        }
        /// <summary>
        /// 添加事件控制
        /// </summary>
        /// <param name="evt"></param>
        public void AddEvent(IZEISSServerEvents evt)
        {
            // Null listeners may be added and are skipped at dispatch. Adding the same listener
            // twice makes it notified twice.
            lock (m_listeners) { m_listeners.Add(evt); }
        }

        private IZEISSServerEvents[] GetListeners()
        {
            lock (m_listeners) { return m_listeners.ToArray(); }
        }
        #endregion

        /// <summary>
        /// C++调用的函数入口
        /// </summary>
        public void Callback(CallbackData callbackData)
        {
            //C++回调过来的数据先暂时存储在队列里面，供线程使用
            if(callbackDatas == null)
            {
                throw new NullReferenceException("callbackDatas cannot be null");
            }
            // This only enqueues and returns at once. Listeners are called later on the background
            // thread, never on the thread that delivered the callback.
            lock (callbackDatas) { callbackDatas.Enqueue(callbackData); }
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Is triggered from the server application to return values to the client application.
     * <p>
     * @see IZEISSServer        */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CColin3DCallbackCOM")]
    [Guid("079F2AA3-2CA0-426F-96B6-E0DECEAEE404")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CColin3DCallbackCOM : IIColin3DCallbackCOM
    {
        public Zenlelio.Colin3D.Api.IColin3DCallback iIColin3DCallback;
        /// <summary>
        /// Returns the .NET callback interface that has been set.
        /// </summary>
        /// <returns>IColin3DCallback</returns>
        public Zenlelio.Colin3D.Api.IColin3DCallback GetIColin3DCallback()
        {
            return iIColin3DCallback;
        }
        /// <summary>
        /// Sets the .NET callback interface; a null value is ignored.
        /// </summary>
        /// <param name="iCallback"></param>
        public void SetIColin3DCallback(Zenlelio.Colin3D.Api.IColin3DCallback iCallback)
        {
            // Passing null leaves the previously set callback in place, so the callback cannot be
            // cleared through this method.
            if(iCallback != null)
            {
                iIColin3DCallback = iCallback;
            }
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> A sub interface of a request needs to be used to do a request.
     * <p> Requests can be executed via {@link IZEISSServer#DoRequest(IRequestCOM , IResponseCOM )}.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM , IResponseCOM )     */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CRequestCOM")]
    [Guid("E3D2288E-8DC9-4819-BCD2-ECD92EE33390")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CRequestCOM : IRequestCOM
    {
        /// <summary>
        /// The wrapped request is assigned directly by whoever builds this object. GetRequest
        /// returns null until then.
        /// </summary>
        public Zenlelio.Colin3D.Api.Request request;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return request;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Must be executed at first with the functionality of IZEISSServer to create a project data set of COLIM3D.
     * <p>
     * @see IZEISSServer#StartColin3D()      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CCreateProjectRequestCOM")]
    [Guid("CF572337-E3A3-4EE3-AD80-A77E4B23EE76")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CCreateProjectRequestCOM : ICreateProjectRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.Base.CreateProjectRequest createProjectRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            // Returns the same object as GetCreateProjectRequest, seen through its base Request
            // type.
            return GetCreateProjectRequest();
        }

        public Zenlelio.Colin3D.Api.Base.CreateProjectRequest GetCreateProjectRequest()
        {
            return createProjectRequest;
        }

        public void SelectedDeviceCategories(Zenlelio.Colin3D.Api.Base.DeviceCategory[] deviceCat)
        {
            // Setting device categories before the wrapped request is assigned fails here instead
            // of deep in the server.
            if(createProjectRequest == null)
            {
                throw new NullReferenceException("CreateProjectRequest cannot be null");
            }
            createProjectRequest.SelectedDeviceCategories = deviceCat;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Must be executed at first with the functionality of TScan to activate touch probing or scanning.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM) 
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#TScanActivateMeasurementMode(TScanActivateMeasurementModeRequest, TScanActivateMeasurementModeResponse)     */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanActivateMeasurementModeRequestCOM")]
    [Guid("5F261D14-679A-4810-9767-5EEE840DC189")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanActivateMeasurementModeRequestCOM : ITScanActivateMeasurementModeRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanActivateMeasurementModeRequest tScanActivateMeasurementModeRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanActivateMeasurementModeRequest();
        }

        public Zenlelio.Colin3D.Api.TScan.TScanActivateMeasurementModeRequest GetTScanActivateMeasurementModeRequest()
        {
            return tScanActivateMeasurementModeRequest;
        }
        public Zenlelio.Colin3D.Api.TScan.TScanMeasurementDevice GetDevice()
        {
            // Unlike SetDevice, this has no null check, so a missing request surfaces as a plain
            // NullReferenceException from the member access.
            return tScanActivateMeasurementModeRequest.Device;
        }
        public void SetDevice(Zenlelio.Colin3D.Api.TScan.TScanMeasurementDevice device)
        {
            if(tScanActivateMeasurementModeRequest == null)
            {
                throw new NullReferenceException("tScanActivateMeasurementModeRequest cannot be null");
            }
            tScanActivateMeasurementModeRequest.Device = device;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Can only be executed after successfully executing a TScan activation.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM , IResponseCOM ) 
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#TScanDeactivateMeasurementMode(TScanDeactivateMeasurementModeRequest, TScanDeactivateMeasurementModeResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanDeactivateMeasurementModeRequestCOM")]
    [Guid("55A0BC10-DC1E-4017-953A-D6C359F75F59")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanDeactivateMeasurementModeRequestCOM : ITScanDeactivateMeasurementModeRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanDeactivateMeasurementModeRequest tScanDeactivateMeasurementModeRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanDeactivateMeasurementModeRequest();
        }

        public Zenlelio.Colin3D.Api.TScan.TScanDeactivateMeasurementModeRequest GetTScanDeactivateMeasurementModeRequest()
        {
            return tScanDeactivateMeasurementModeRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Can only be executed after successfully executing a scanner activation.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM)
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#StartTScanScannerDataAcquisitionCallback(StartTScanScannerDataAcquisitionCallbackRequest, StartTScanScannerDataAcquisitionCallbackResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CStartTScanScannerDataAcquisitionCallbackRequestCOM")]
    [Guid("835C1CFA-E9DC-4240-8B4F-F14F365740BF")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CStartTScanScannerDataAcquisitionCallbackRequestCOM : IStartTScanScannerDataAcquisitionCallbackRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.StartTScanScannerDataAcquisitionCallbackRequest startTScanScannerDataAcquisitionCallbackRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetStartTScanScannerDataAcquisitionCallbackRequest();
        }

        public Zenlelio.Colin3D.Api.TScan.StartTScanScannerDataAcquisitionCallbackRequest GetStartTScanScannerDataAcquisitionCallbackRequest()
        {
            return startTScanScannerDataAcquisitionCallbackRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Can only be executed after executing to start data acquisition.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM , IResponseCOM )
     * @see IZEISSServer#AddEvent(IZEISSServerEvents)
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#StopTScanScannerDataAcquisitionCallback(StopTScanScannerDataAcquisitionCallbackRequest, StopTScanScannerDataAcquisitionCallbackResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CStopTScanScannerDataAcquisitionCallbackRequestCOM")]
    [Guid("08B46E30-46CD-404B-AD17-E4825726D407")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CStopTScanScannerDataAcquisitionCallbackRequestCOM : IStopTScanScannerDataAcquisitionCallbackRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.StopTScanScannerDataAcquisitionCallbackRequest stopTScanScannerDataAcquisitionCallbackRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetStopTScanScannerDataAcquisitionCallbackRequest();
        }

        public Zenlelio.Colin3D.Api.TScan.StopTScanScannerDataAcquisitionCallbackRequest GetStopTScanScannerDataAcquisitionCallbackRequest()
        {
            return stopTScanScannerDataAcquisitionCallbackRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Starts the data acquisition for the scanner.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM , IResponseCOM )
     * @see IRequestCOM      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanStartScannerDataAcquisitionRequestCOM")]
    [Guid("76730179-89A5-4148-B552-C79D17D2B541")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanStartScannerDataAcquisitionRequestCOM : ITScanStartScannerDataAcquisitionRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanStartScannerDataAcquisitionRequest tScanStartScannerDataAcquisitionRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanStartScannerDataAcquisitionRequest();
        }
        /// <summary>
        /// Returns TScanStartScannerDataAcquisitionRequest corresponding to this request
        /// </summary>
        /// <returns>Returns TScanStartScannerDataAcquisitionRequest corresponding to this request</returns>
        /// <remarks>Start the data acquisition for the scanner</remarks>
        public Zenlelio.Colin3D.Api.TScan.TScanStartScannerDataAcquisitionRequest GetTScanStartScannerDataAcquisitionRequest()
        {
            return tScanStartScannerDataAcquisitionRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Can only be executed after executing to start data acquisition.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM)
     * @see IZEISSServer#AddEvent(IZEISSServerEvents)
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#TScanStopScannerDataAcquisition(TScanStopScannerDataAcquisitionRequest, TScanStopScannerDataAcquisitionResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanStopScannerDataAcquisitionRequestCOM")]
    [Guid("7CD04406-C716-45C7-91C7-CDBB63E0C265")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanStopScannerDataAcquisitionRequestCOM : ITScanStopScannerDataAcquisitionRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanStopScannerDataAcquisitionRequest tScanStopScannerDataAcquisitionRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanStopScannerDataAcquisitionRequest();
        }
        /// <summary>
        /// Returns TScanStopScannerDataAcquisitionRequest corresponding to this request
        /// </summary>
        /// <returns>Returns TScanStopScannerDataAcquisitionRequest corresponding to this request</returns>
        /// <remarks>Stop the data acquisition from the scanner</remarks>
        public Zenlelio.Colin3D.Api.TScan.TScanStopScannerDataAcquisitionRequest GetTScanStopScannerDataAcquisitionRequest()
        {
            return tScanStopScannerDataAcquisitionRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM )
     * @see IZEISSServer#AddEvent(IZEISSServerEvents)
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#TScanTouchProbeGetStatus(TScanTouchProbeGetStatusRequest, TScanTouchProbeGetStatusResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanTouchProbeGetStatusRequestCOM")]
    [Guid("5DE5D014-DFEE-4B5E-8BD9-D2786FCF4C54")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanTouchProbeGetStatusRequestCOM : ITScanTouchProbeGetStatusRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanTouchProbeGetStatusRequest tScanTouchProbeGetStatusRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanTouchProbeGetStatusRequest();
        }
        /// <summary>
        /// Returns TScanTouchProbeGetStatusRequest corresponding to this request
        /// </summary>
        /// <returns>Returns TScanTouchProbeGetStatusRequest corresponding to this request</returns>
        /// <remarks>Request the touch probe status</remarks>
        public Zenlelio.Colin3D.Api.TScan.TScanTouchProbeGetStatusRequest GetTScanTouchProbeGetStatusRequest()
        {
            return tScanTouchProbeGetStatusRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanTrackerGetTemperatureInformationRequestCOM")]
    [Guid("F3355C3A-D262-4D75-8B60-0E00425777C6")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanTrackerGetTemperatureInformationRequestCOM : ITScanTrackerGetTemperatureInformationRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanTrackerGetTemperatureInformationRequest tScanTrackerGetTemperatureInformationRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanTrackerGetTemperatureInformationRequest();
        }
        /// <summary>
        /// Returns TScanTrackerGetTemperatureInformationRequest corresponding to this request
        /// </summary>
        /// <returns>Returns TScanTrackerGetTemperatureInformationRequest corresponding to this request</returns>
        public Zenlelio.Colin3D.Api.TScan.TScanTrackerGetTemperatureInformationRequest GetTScanTrackerGetTemperatureInformationRequest()
        {
            return tScanTrackerGetTemperatureInformationRequest;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Sets the scanner measurement parameters.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM , IResponseCOM )
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#TScanSetScannerMeasurementParameters(TScanSetScannerMeasurementParametersRequest, TScanSetScannerMeasurementParametersResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanSetScannerMeasurementParametersRequestCOM")]
    [Guid("7AD91CA2-4B11-4B1D-B2ED-D9F49D67E269")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanSetScannerMeasurementParametersRequestCOM : ITScanSetScannerMeasurementParametersRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanSetScannerMeasurementParametersRequest tScanSetScannerMeasurementParametersRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanSetScannerMeasurementParametersRequest();
        }
        /// <summary>
        /// Returns TScanSetScannerMeasurementParametersRequest corresponding to this request
        /// </summary>
        /// <returns>Returns TScanSetScannerMeasurementParametersRequest corresponding to this request</returns>
        /// <remarks>Set the scanner measuringt parameters</remarks>
        public Zenlelio.Colin3D.Api.TScan.TScanSetScannerMeasurementParametersRequest GetTScanSetScannerMeasurementParametersRequest()
        {
            return tScanSetScannerMeasurementParametersRequest;
        }

        public ITScanScannerMeasurementParametersCOM GetTScanScannerMeasurementParametersCOM()
        {
            // Both checks run before the wrapper is built, so the returned wrapper never holds a
            // null parameter set.
            if (tScanSetScannerMeasurementParametersRequest == null)
            {
                throw new NullReferenceException("tScanSetScannerMeasurementParametersRequest cannot be null");
            }

            if(tScanSetScannerMeasurementParametersRequest.ScannerMeasurementParameters == null)
            {
                throw new NullReferenceException("ScannerMeasurementParameters cannot be null");
            }

            CTScanScannerMeasurementParametersCOM scanScanMeaPar = new CTScanScannerMeasurementParametersCOM();
            // The wrapper takes the request's own parameter object. It is not rebuilt from
            // individual values.
            scanScanMeaPar.tScanScannerMeasurementParameters = tScanSetScannerMeasurementParametersRequest.ScannerMeasurementParameters;
            return scanScanMeaPar;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p> Sets the touch probe measurement parameters.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM)
     * @see Zenlelio.Colin3D.Api.TScan.ITScan#TScanSetTouchProbeMeasurementParameters(TScanSetTouchProbeMeasurementParametersRequest, TScanSetTouchProbeMeasurementParametersResponse)      */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CTScanSetTouchProbeMeasurementParametersRequestCOM")]
    [Guid("397FB784-71C8-4F0C-9AFC-91C5DD54E160")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CTScanSetTouchProbeMeasurementParametersRequestCOM : ITScanSetTouchProbeMeasurementParametersRequestCOM, IRequestCOM
    {
        public Zenlelio.Colin3D.Api.TScan.TScanSetTouchProbeMeasurementParametersRequest tScanSetTouchProbeMeasurementParametersRequest;
        /// <summary>
        /// .net interface for the request.
        /// </summary>
        /// <returns>
        /// Returns the corresponding request object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Request GetRequest()
        {
            return GetTScanSetTouchProbeMeasurementParametersRequest();
        }
        /// <summary>
        /// Returns TScanSetTouchProbeMeasurementParametersRequest corresponding to this request
        /// </summary>
        /// <returns>Returns TScanSetTouchProbeMeasurementParametersRequest corresponding to this request</returns>
        /// <remarks>Set the probe measurement parameters</remarks>
        public Zenlelio.Colin3D.Api.TScan.TScanSetTouchProbeMeasurementParametersRequest GetTScanSetTouchProbeMeasurementParametersRequest()
        {
            return tScanSetTouchProbeMeasurementParametersRequest;
        }

        public ITScanTouchProbeMeasurementParametersCOM GetTScanTouchProbeMeasurementParametersCOM()
        {
            // Both checks run before the wrapper is built, so the returned wrapper never holds a
            // null parameter set.
            if(tScanSetTouchProbeMeasurementParametersRequest == null)
            {
                throw new NullReferenceException("tScanSetTouchProbeMeasurementParametersRequest cannot be null");
            }

            if(tScanSetTouchProbeMeasurementParametersRequest.TouchProbeMeasurementParameters == null)
            {
                throw new NullReferenceException("TouchProbeMeasurementParameters cannot be null");
            }

            CTScanTouchProbeMeasurementParametersCOM scanTouPrbMeaPar = new CTScanTouchProbeMeasurementParametersCOM();
            // The wrapper takes the request's own parameter object. It is not rebuilt from
            // individual values.
            scanTouPrbMeaPar.tScanTouchProbeMeasurementParameters = tScanSetTouchProbeMeasurementParametersRequest.TouchProbeMeasurementParameters;
            return scanTouPrbMeaPar;
        }
    }

    /**
     * Interface between Zenlelio CO-ordinate Measurement and Verification INspection Software and a client.
     * <p>
     * @see IZEISSServer#DoRequest(IRequestCOM,IResponseCOM )
     * @see IRequestCOM
     */
    [ComVisible(true)]
    [EventTrackingEnabled(true)]
    [Description("CResponseCOM")]
    [Guid("2950D3D3-DFC2-4A27-97D1-4B351B980423")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CResponseCOM : IResponseCOM
    {
        /// <summary>
        /// Filled in by whoever runs the request. It stays null until then.
        /// </summary>
        public Zenlelio.Colin3D.Api.Response response;
        /// <summary>
        /// .net interface for the response.
        /// </summary>
        /// <returns>
        /// Returns the corresponding response object.
        /// </returns>
        public Zenlelio.Colin3D.Api.Response GetResponse()
        {
            return response;
        }
    }
}
