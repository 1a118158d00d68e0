/*
 * Writes debug and exception text through the LineWriter event, set by the host with
 * ResetLineWriter, and raises WarnEvent for warnings. Messages go through String.Format. With no
 * arguments, braces are doubled first, so a literal { or } in the text does not break formatting.
 * Exceptions print innermost first.
 */
using System;
using System.Diagnostics;

namespace Talvador.Core
{
    public static class Log
    {
		public static event Action<string> LineWriter;
		public static event Action<Exception, string> WarnEvent;

		/// <summary>
		/// Resets the writer.
		/// </summary>
		/// <param name="newLineWriter">New line writer.</param>
		public static void ResetLineWriter(Action<string> newLineWriter = null)
		{
			// Assigning replaces every earlier subscriber; calling with no argument clears them.
			LineWriter = newLineWriter;
		}
        /// <summary>
        /// Calls are compiled out unless the calling build defines DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Debug(string message, params object[] args)
        {
			if (args.Length == 0)
				message = message.Replace("{", "{{").Replace("}", "}}");
			
            LineWriter(String.Format(message, args));
        }

        [Conditional("DEBUG")]
        public static void DebugEvents(string message, params object[] args)
        {
            if (args.Length == 0)
                message = message.Replace("{", "{{").Replace("}", "}}");

            LineWriter(String.Format(message, args));
        }

        public static void ExceptionNoStack(Exception ex)
        {
            LineWriter(String.Format("Exception: {0} - {1}", ex.GetType(), ex.Message));
        }
		/// <summary>
		/// Logs first, then raises WarnEvent through a local copy, so an unsubscribe between the
		/// check and the call cannot leave it null.
		/// </summary>
		public static void Warn(Exception ex, string message = null)
		{
			Exception(ex, message);
			var warner = WarnEvent;
			if(warner != null)
				warner(ex, message);
		}
        /// <summary>
        /// A null message skips the message line and prints only the exception.
        /// </summary>
        public static void Exception(Exception ex, string message = "", params object[] args)
        {
			if (args.Length == 0 && message != null)
				message = message.Replace("{", "{{").Replace("}", "}}");
            if (message != null)
                LineWriter(String.Format(message, args));
			
            LineWriter(Log.ExceptionToString(ex));
        }

		public static string ExceptionToString(Exception exception)
		{
			var aggregateException = exception as AggregateException;
			// Flattening turns nested aggregates into one level; the recursion then follows
			// InnerException, which for an aggregate is its first inner exception.
			exception = aggregateException != null ? aggregateException.Flatten() : exception;
			
			return ExceptionToStringRecursive(exception);
		}

		private static string ExceptionToStringRecursive(Exception exception)
		{
			string result = "Exception: " + exception.GetType() + Environment.NewLine +
			"Message: " + exception.Message + Environment.NewLine + exception.StackTrace;
			if (exception.InnerException != null)
			{
				// For A wrapping B the output is B, then the separator line, then A.
				return ExceptionToString(exception.InnerException) + Environment.NewLine + " ----------- Inner Exception ------------ " +
					Environment.NewLine + result;
			}
			return result;	
		}

		public static Exception GetFirstException(Exception ex)
		{
			try{
			// Walks InnerException down to the innermost exception; with no inner one, ex itself
			// comes back.
			return ex.InnerException == null ? ex : GetFirstException(ex.InnerException);
			}catch(Exception e) {
				InsightsHelper.Warn(new Exception("Unable to get inner exception"), null);
				return e;
			}
		}
    }
}
