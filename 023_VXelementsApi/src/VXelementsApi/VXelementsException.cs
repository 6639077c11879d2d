/*
 * Exception raised by ApiManager, carrying one Cause and a fixed message chosen from it. Connect
 * throws NotInstalled, NotStarted, ClientVersionIncompatible or ConnectionFailed at its failure
 * points, and the VXelements getter throws NotConnected. Callers can branch on ExceptionCause
 * instead of parsing the text.
 */
using System;
using System.Reflection;

namespace VXelementsApi
{
	[Obfuscation(Exclude = true)]
	public class VXelementsException : Exception
	{
		#region Inner Types
		[Obfuscation(Exclude = true)]
		public enum Cause
		{
			NotInstalled,
			
			NotStarted,

			NotConnected,

			ClientVersionIncompatible,

			ConnectionFailed
		}
		#endregion

		#region Members

		private Cause mCause;
		private string mpMessage;

		#endregion

		#region Constructors

		/// <summary>
		/// The message is chosen here and not passed to the base constructor; Message is overridden
		/// to return it. A Cause value outside the five members leaves it null.
		/// </summary>
		public VXelementsException(Cause Cause)
		{
			this.mCause = Cause;

			switch(mCause)
			{
				case Cause.NotInstalled:
					this.mpMessage = "An installation of VXelements was not found on the computer. VXelements must be installed before it can be used as an external application.";
					break;
				case Cause.NotStarted:
					this.mpMessage = "VXelements could not be started.";
					break;
				case Cause.NotConnected:
					this.mpMessage = "The API is not connected to VXelements. Make sure to call VXelementsApi.ApiManager.Connect() before accessing VXelements.";
					break;
				case Cause.ClientVersionIncompatible:
					this.mpMessage = "The version of the client API is incompatible with the API version of the running instance of VXelement.";
					break;
				case Cause.ConnectionFailed:
					this.mpMessage = "Failed to connect to VXelements.";
					break;
			}
		}

		#endregion

		#region Methods

		public override string Message
		{
			get
			{
				return this.mpMessage;
			}
		}
		public Cause ExceptionCause
		{
			get
			{
				return this.mCause;
			}
		}
		#endregion
	}
}
