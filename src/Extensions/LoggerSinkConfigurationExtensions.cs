namespace Plugin.Extensions
{
	using System;
	using LogEventSinks;
	using Serilog;
	using Serilog.Configuration;

	/// <summary>
	///     Class extensions serilog
	/// </summary>
	public static class LoggerSinkConfigurationExtensions
	{
		/// <summary>
		///     Add sink serilog
		/// </summary>
		/// <param name="loggerConfiguration">loggerConfiguration</param>
		/// <param name="formatProvider">formatProvider</param>
		public static LoggerConfiguration IikoSink(
			this LoggerSinkConfiguration loggerConfiguration,
			IFormatProvider formatProvider = null)
		{
			// The provider is passed through unchanged; null is allowed and means the current
			// culture when rendering.
			return loggerConfiguration.Sink(new IikoSink(
					formatProvider));
		}
	}
}
