/*
 * Opens and closes WCF net.tcp client channels to a Colin3D service. OpenColin3D passes Open a
 * callback that is never null, so it always gets a duplex channel. It wraps the proxy in
 * Colin3DAdapter and compares the service's reported version with this assembly's file version
 * before returning it. Close accepts either that adapter or a raw proxy from Open, extracts the
 * IClientChannel and shuts it down, falling back to Abort. Open raises every message, buffer,
 * quota and fault size limit to its maximum so large payloads are not rejected.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Zenlelio.Colin3D.Api.Base;

namespace  Zenlelio.Colin3D.Api.Tools
{

    public static class Connection
    {
        /// <summary>Thats a default Callback for empty calls</summary>
        public static readonly IColin3DCallback EmptyCallback = new Colin3DCallback();

        /// <summary>
        /// Forwards each IColin3D call unchanged to the wrapped proxy. Close recognizes this type
        /// and reaches the real channel through Colin3D, since the adapter itself is not an
        /// IClientChannel.
        /// </summary>
        internal class Colin3DAdapter : IColin3D
        {
            public Colin3DAdapter(IColin3D colin3D)
            {
                Colin3D = colin3D;
            }

            internal IColin3D Colin3D { get; }

            public bool CanProcess(Request request)
            {
                return Colin3D.CanProcess(request);
            }

            public Request CreateAndInitRequest(string requestName, ParamAllocation initialization)
            {
                return Colin3D.CreateAndInitRequest(requestName, initialization);
            }

            public Request CreateRequest(string requestName)
            {
                return Colin3D.CreateRequest(requestName);
            }

            public Response Process(Request request)
            {
                return Colin3D.Process(request);
            }
        }


        private class Colin3DCallback : IColin3DCallback
        {
            #region Implementation of IColin3DCallback

            public void Callback(CallbackData callbackData)
            {
                //noop
            }
            #endregion
        }

        #region Connection handling

        public static void Close<T>(T proxy)
        {
            var iColin3D = proxy as Colin3DAdapter;
            // For an adapter, the wrapped proxy is the channel. Any other argument must itself be
            // a proxy created by Open for this cast to yield a channel.
            var channel = (iColin3D != null ? iColin3D.Colin3D as IClientChannel : proxy as IClientChannel);
            // Mono's duplex channel never finishes Close, nor Dispose, which closes again: it is aborted there.
            if (channel is IDuplexContextChannel && Type.GetType("Mono.Runtime") != null)
            {
                channel.Abort();
                return;
            }
            // A failed graceful close is swallowed, and the channel is aborted unless it already
            // reached Closed. Dispose then runs on every path out of the try.
            try
            {
                channel.Close();
            }
            catch
            {
                if (channel.State != CommunicationState.Closed)
                {
                    channel.Abort();
                }
            }
            finally
            {
                channel.Dispose();
            }
        }

        /// <summary>
        /// A non-null callback selects DuplexChannelFactory, with callback as the object that
        /// receives the service's calls; otherwise a plain ChannelFactory is used. T must be a
        /// service contract interface.
        /// </summary>
        public static T Open<T>(
            string endpointAddress, string bindingNamespace, object callback = null, TimeSpan operationTimeout = default(TimeSpan))
        {
            // ReceiveTimeout at MaxValue keeps an idle session from being faulted for inactivity.
            // The size limits let messages of up to int.MaxValue bytes through.
            var binding = new NetTcpBinding
            {
                Namespace = bindingNamespace,
                ReceiveTimeout = TimeSpan.MaxValue,
                MaxBufferSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            var endpoint = new EndpointAddress(endpointAddress);
            var channelFactory = callback == null
                ? new ChannelFactory<T>(binding, endpoint)
                : new DuplexChannelFactory<T>(callback, binding, endpoint);
            // Without this behavior, a fault whose detail exceeds the client's default
            // MaxFaultSize would fail to be read instead of arriving as a typed fault.
            channelFactory.Endpoint.Behaviors.Add(new MaxFaultSizeBehavior(int.MaxValue));
            var result = channelFactory.CreateChannel();
            var channel = result as IClientChannel;
            // default(TimeSpan) is zero, so passing zero leaves the binding's own operation
            // timeout in place.
            if (operationTimeout != default(TimeSpan))
            {
                channel.OperationTimeout = operationTimeout;
            }
            // Opening here makes connection failures surface from Open rather than from the first
            // call.
            channel.Open();
            return result;
        }

        /// <summary>Opens a connection to Colin3D</summary>
        public static IColin3D OpenColin3D(
            string endpointAddress, string bindingNamespace = "http://Zenlelio.com/colin3D/2014/07",
            IColin3DCallback callback = null, TimeSpan operationTimeout = default(TimeSpan))
        {
            var result = new Colin3DAdapter(Open<IColin3D>(endpointAddress, bindingNamespace, callback ?? EmptyCallback, operationTimeout) ?? throw new Exception("Could not create connection to colin3D."));
            // Check Colin3Ds version and the API tools version!
            var version = System.Version.Parse(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
            var request = result.CreateRequest("GetVersion") as GetVersionRequest;                
            var response = result.Process(request) as GetVersionResponse;
            if (!version.Equals(response.Version))
            {
                throw new Exception($"The colin3D version {response.Version} and the version of the colin3D.Api.Tools {version} are different.");
            }
            return result;

        }
        #endregion Connection handling

        #region Nested Types

        private class MaxFaultSizeBehavior : IEndpointBehavior
        {
            public MaxFaultSizeBehavior(int size)
            {
                Size = size;
            }

            private int Size { get; }

            public void AddBindingParameters(
                ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
            {
                // no-op
            }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
            {
                clientRuntime.MaxFaultSize = Size;
            }

            public void ApplyDispatchBehavior(
                ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                // no-op
            }

            public void Validate(ServiceEndpoint endpoint)
            {
                // no-op
            }
        }

        #endregion Nested Types
    }
}
