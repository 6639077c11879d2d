/*
 * Builds and fills the fault contracts that the service raises. Each factory's Create overloads
 * construct a fault and hand it to the Init overload with the same arguments. The shorter Init
 * overloads supply a default message or null fields and forward to the longest one. That overload
 * calls FaultFactory.Init to stamp Time and Message, then sets the type-specific fields. Every
 * Init throws ArgumentNullException for a null fault, so Init can also refill an instance the
 * caller already holds.
 */
#region

using System;

#endregion

namespace Zenlelio.Colin3D.Api.Tools
{
    /// <summary>
    /// Fills ArgumentFault, which adds ArgumentName to the base Message and Time.
    /// </summary>
    public static class ArgumentFaultFactory
    {
        #region Class Methods

        public static ArgumentFault Create()
        {
            var result = new ArgumentFault();
            Init(result);
            return result;
        }

        public static ArgumentFault Create(string argumentName)
        {
            var result = new ArgumentFault();
            Init(result, argumentName);
            return result;
        }

        public static ArgumentFault Create(string argumentName, string message)
        {
            var result = new ArgumentFault();
            Init(result, argumentName, message);
            return result;
        }

        public static void Init(ArgumentFault fault)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // No argument name is known here, so ArgumentName ends up null and the message stays
            // generic.
            Init(fault, null, "Invalid argument");
        }

        public static void Init(ArgumentFault fault, string argumentName)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // The name is interpolated into the message: "count" gives "Invalid argument: count",
            // and a null name leaves nothing after the colon.
            Init(fault, argumentName, $"Invalid argument: {argumentName}");
        }

        public static void Init(ArgumentFault fault, string argumentName, string message)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            FaultFactory.Init(fault, message);
            fault.ArgumentName = argumentName;
        }

        #endregion Class Methods
    }

    /// <summary>
    /// Fills RequestFailedFault, which records the failed request and, optionally, the exception
    /// text.
    /// </summary>
    public static class RequestFailedFaultFactory
    {
        #region Class Methods

        public static RequestFailedFault Create()
        {
            var result = new RequestFailedFault();
            Init(result);
            return result;
        }

        public static RequestFailedFault Create(Request failedRequest)
        {
            var result = new RequestFailedFault();
            Init(result, failedRequest);
            return result;
        }

        public static RequestFailedFault Create(Request failedRequest, string message)
        {
            var result = new RequestFailedFault();
            Init(result, failedRequest, message);
            return result;
        }

        public static RequestFailedFault Create(
            Request failedRequest, string message, Exception exception)
        {
            var result = new RequestFailedFault();
            Init(result, failedRequest, message, exception);
            return result;
        }

        public static void Init(RequestFailedFault fault)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // The three-argument call reaches the four-argument Init, leaving FailedRequest and
            // ExceptionDetail null.
            Init(fault, null, "Request failed");
        }

        public static void Init(RequestFailedFault fault, Request failedRequest)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // failedRequest must not be null, because its runtime type name goes into the message;
            // a GetVersionRequest gives "Request GetVersionRequest failed".
            Init(fault, failedRequest, $"Request {failedRequest.GetType().Name} failed");
        }

        public static void Init(RequestFailedFault fault, Request failedRequest, string message)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            Init(fault, failedRequest, message, null);
        }

        public static void Init(RequestFailedFault fault, Request failedRequest,
                                string message, Exception exception)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            FaultFactory.Init(fault, message);
            fault.FailedRequest  = failedRequest;
            // ExceptionDetail stores the exception's ToString text, including type, message and
            // stack trace, rather than the Exception object. It stays null when no exception is
            // given.
            fault.ExceptionDetail = exception?.ToString();
        }

        #endregion Class Methods
    }

    /// <summary>
    /// Fills RequestAbortedFault for a request cancelled before completion. This factory sets no
    /// exception detail.
    /// </summary>
    public static class RequestAbortedFaultFactory
    {
        #region Class Methods

        public static RequestAbortedFault Create()
        {
            var result = new RequestAbortedFault();
            Init(result);
            return result;
        }

        public static RequestAbortedFault Create(Request abortedRequest)
        {
            var result = new RequestAbortedFault();
            Init(result, abortedRequest);
            return result;
        }

        public static RequestAbortedFault Create(Request abortedRequest, string message)
        {
            var result = new RequestAbortedFault();
            Init(result, abortedRequest, message);
            return result;
        }

        public static void Init(RequestAbortedFault fault)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            Init(fault, null, "Request was cancelled by user");
        }

        public static void Init(RequestAbortedFault fault, Request abortedRequest)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // As with the failed-request message, abortedRequest must be non-null, since its type
            // name goes into the text.
            Init(fault, abortedRequest,
                 $"Request {abortedRequest.GetType().Name} was cancelled by user");
        }

        public static void Init(
            RequestAbortedFault fault, Request abortedRequest, string message)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            FaultFactory.Init(fault, message);
            fault.AbortedRequest = abortedRequest;
        }

        #endregion Class Methods
    }

    /// <summary>
    /// Fills InvalidRequestFault, naming both the offending request and the parameter within it
    /// that was rejected.
    /// </summary>
    public static class InvalidRequestFaultFactory
    {
        #region Class Methods

        /// <summary>
        /// No overload takes only a request; callers pass a parameter name or use this
        /// parameterless form.
        /// </summary>
        public static InvalidRequestFault Create()
        {
            var result = new InvalidRequestFault();
            Init(result);
            return result;
        }

        public static InvalidRequestFault Create(Request invalidRequest, string parameterName)
        {
            var result = new InvalidRequestFault();
            Init(result, invalidRequest, parameterName);
            return result;
        }

        public static InvalidRequestFault Create(
            Request invalidRequest, string parameterName, string message)
        {
            var result = new InvalidRequestFault();
            Init(result, invalidRequest, parameterName, message);
            return result;
        }

        public static void Init(InvalidRequestFault fault)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // Both InvalidRequest and ParameterName stay null here.
            Init(fault, null, null, "Invalid request");
        }

        public static void Init(InvalidRequestFault fault, Request invalidRequest,
                                string parameterName)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // Here invalidRequest may be null, since only parameterName enters the message;
            // "scale" gives "Invalid request parameter: scale".
            Init(fault, invalidRequest, parameterName,
                 $"Invalid request parameter: {parameterName}");
        }

        public static void Init(InvalidRequestFault fault, Request invalidRequest,
                                string parameterName, string message)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            FaultFactory.Init(fault, message);
            fault.InvalidRequest = invalidRequest;
            fault.ParameterName  = parameterName;
        }

        #endregion Class Methods
    }

    /// <summary>
    /// Fills FatalFault with a message and optional exception text, but with no reference to a
    /// request.
    /// </summary>
    public static class FatalFaultFactory
    {
        #region Class Methods

        public static FatalFault Create()
        {
            var result = new FatalFault();
            Init(result);
            return result;
        }

        public static FatalFault Create(string message)
        {
            var result = new FatalFault();
            Init(result, message);
            return result;
        }

        public static FatalFault Create(string message, Exception exception)
        {
            var result = new FatalFault();
            Init(result, message, exception);
            return result;
        }

        public static void Init(FatalFault fault)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // Default text, with ExceptionDetail left null.
            Init(fault, "Fatal fault", null);
        }

        public static void Init(FatalFault fault, string message)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            Init(fault, message, null);
        }

        public static void Init(FatalFault fault, string message, Exception exception)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            FaultFactory.Init(fault, message);
            // Same conversion as for RequestFailedFault: the exception's text, or null when there
            // is none.
            fault.ExceptionDetail = exception?.ToString();
        }

        #endregion Class Methods
    }

    /// <summary>
    /// Shared base step that every specific factory ends in; it touches only Time and Message.
    /// </summary>
    public static class FaultFactory
    {
        #region Class Methods

        /// <summary>
        /// Stamps the time with an empty message instead of leaving Message null.
        /// </summary>
        public static void Init(Fault fault)
        {
            Init(fault, string.Empty);
        }

        public static void Init(Fault fault, string message)
        {
            if (fault == null)
            {
                throw new ArgumentNullException(nameof(fault));
            }

            // DateTime.Now is local time, so Time follows the machine's time zone. A fault
            // re-initialized through Init gets a fresh stamp.
            fault.Time    = DateTime.Now;
            fault.Message = message;
        }

        #endregion Class Methods
    }
}
