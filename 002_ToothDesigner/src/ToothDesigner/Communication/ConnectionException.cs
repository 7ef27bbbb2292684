/*
 * An IOException subtype for connection failures; FullMessage adds the inner exception's message
 * on a new line.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace ToothDesigner.Communication {
	[Serializable]
	internal class ConnectionException : IOException {
		public ConnectionException() {
		}

		public ConnectionException(string message) : base(message) {
		}

		public ConnectionException(string message, int hResult) : base(message, hResult) {
		}

		public ConnectionException(string message, Exception innerException) : base(message, innerException) {
		}

		protected ConnectionException(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}

		/// <summary>
		/// For example, "Timeout" with inner message "Refused" gives "Timeout", a newline, then
		/// "Refused"; a null inner exception or an empty inner message adds nothing.
		/// </summary>
		public string FullMessage =>
			Message + (InnerException != null && !String.IsNullOrEmpty(InnerException.Message)
			? (Environment.NewLine + InnerException.Message)
			: "");
	}
}
