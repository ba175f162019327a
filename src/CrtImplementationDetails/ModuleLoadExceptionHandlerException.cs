/*
 * Provides two serializable exceptions: ModuleLoadException, a plain subclass with a ready text
 * for nested failures, and a subclass that also carries a second exception raised while the first
 * was being handled. The subclass keeps that second exception in a field. It writes it into
 * serialization data under the key NestedException and reads it back from there. Its text is built
 * from the type, the message, the primary exception and the nested exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System;


namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : System.Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";


		public ModuleLoadException(string message) : base(message)
		{
		}

		public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
		protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private System.Exception _NestedException;

		public System.Exception NestedException
		{
			get
			{
				return this._NestedException;
			}
			set
			{
				this._NestedException = value;
			}
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
		{
			this.NestedException = nestedException;
		}

		/// <summary>
		/// A null message, inner exception or nested exception becomes an empty string, so the
		/// format gets four non-null arguments. For example, a null nested exception leaves its
		/// start and end markers with nothing between them.
		/// </summary>
		public override string ToString()
		{
			string innerText = null;
			string nestedText = null;
			string messageText = null;
			if (base.InnerException != null)
			{
				innerText = base.InnerException.ToString();
			}
			else
			{
				innerText = string.Empty;
			}

			if (this.NestedException != null)
			{
				nestedText = this.NestedException.ToString();
			}
			else
			{
				nestedText = string.Empty;
			}

			object[] args = new object[4];
			args[0] = base.GetType();
			if (base.Message != null)
			{
				messageText = base.Message;
			}
			else
			{
				messageText = string.Empty;
			}

			args[1] = messageText;
			args[2] = innerText;
			args[3] = nestedText;
			return string.Format(formatString, args);
		}

		/// <summary>
		/// Reads back the value that GetObjectData stored, so the key here must match the one
		/// written there.
		/// </summary>
		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
		}
	}
}
