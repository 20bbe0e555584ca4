// A stand-in for the slf4net logging library, which NuGet does not serve: only the members that
// GasKit calls, handing each message on to System.Diagnostics.Trace under the logger's type name.
using System;
using System.Diagnostics;

namespace slf4net
{
	public interface ILogger
	{
		void Debug(string format, params object[] args);
	}

	public static class LoggerFactory
	{
		public static ILogger GetLogger(Type type)
		{
			return new TraceLogger(type.FullName);
		}

		sealed class TraceLogger : ILogger
		{
			readonly string name;

			internal TraceLogger(string name)
			{
				this.name = name;
			}

			public void Debug(string format, params object[] args)
			{
				Trace.WriteLine(string.Format(format, args), name);
			}
		}
	}
}
