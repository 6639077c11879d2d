/*
 * Parameterless event plumbing: VXevent sources accept VXeventInvoker objects through AddEvent and
 * RemoveEvent. The invoker is a MarshalByRefObject passed by reference, so calls on its
 * op_FunctionCall run in the subscribing process and raise the wrapped VXeventHandler.
 */
using System;
using System.Reflection;

namespace VXelementsApi
{
	[Obfuscation(Exclude = true)]
	public delegate void VXeventHandler();

	[Obfuscation(Exclude = true)]
	public interface VXeventBase<E>
	{
		void AddEvent(E Event);

		void RemoveEvent(E Event);
	}

	[Obfuscation(Exclude = true)]
	public interface VXevent : VXeventBase<VXeventInvoker>
	{
	}

	[Obfuscation(Exclude = true)]
	public class VXeventInvoker : MarshalByRefObject
	{
		#region Methods

		public VXeventInvoker(VXeventHandler EventHandler)
		{
			Handler += EventHandler;
		}

		#endregion

		#region Events

		private VXeventHandler mpHandler;
		public event VXeventHandler Handler
		{
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add        { mpHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(
			 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove     { mpHandler -= value; }
		}
		protected void raise_Handler()
		{
			if (mpHandler != null)
				mpHandler();
		}

		#endregion

		#region Remoting Methods

		public void op_FunctionCall()
		{
			raise_Handler();
		}

		/// <summary>
		/// A null lease keeps the invoker reachable across the channel with no expiry; with a
		/// default lease, remote calls would start failing once it ran out.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#endregion
	}

}
