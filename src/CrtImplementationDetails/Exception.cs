/*
 * Declares a serializable exception that adds nothing to System.Exception; its three constructors
 * pass the message, inner exception or serialized state straight to the base.
 */
using System;

using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class Exception : System.Exception
	{
		public Exception(string message) : base(message)
		{
		}

		public Exception(string message, System.Exception innerException) : base(message, innerException)
		{
		}

		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
