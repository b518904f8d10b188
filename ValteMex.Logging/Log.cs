using System;
using System.Diagnostics;
using System.IO;
using log4net;
using log4net.Config;

namespace ValteMex.Logging
{
	/// <summary>The product's logger: a log4net logger named after the class that creates it.</summary>
	public class Log
	{
		private readonly ILog log;

		public Log()
		{
			log = LogManager.GetLogger(new StackFrame(1).GetMethod().DeclaringType);
		}

		/// <summary>Reads a log4net configuration file.</summary>
		public static void Configure(string path)
		{
			XmlConfigurator.Configure(new FileInfo(path));
		}

		/// <summary>Logs the entry to a block of code now and its exit when disposed.</summary>
		public IDisposable Block()
		{
			return Block(new StackFrame(1).GetMethod().Name);
		}

		public IDisposable Block(string name)
		{
			log.DebugFormat("Entering {0}", name);
			return new BlockEnd(log, name);
		}

		public void Debug(string message) { log.Debug(message); }
		public void DebugFormat(string format, params object[] args) { log.DebugFormat(format, args); }
		public void InfoFormat(string format, params object[] args) { log.InfoFormat(format, args); }
		public void WarnFormat(string format, params object[] args) { log.WarnFormat(format, args); }
		public void Error(string message, Exception exception) { log.Error(message, exception); }
		public void ErrorFormat(string format, params object[] args) { log.ErrorFormat(format, args); }

		private class BlockEnd : IDisposable
		{
			private readonly ILog log;
			private readonly string name;

			public BlockEnd(ILog log, string name)
			{
				this.log = log;
				this.name = name;
			}

			public void Dispose()
			{
				log.DebugFormat("Leaving {0}", name);
			}
		}
	}
}
