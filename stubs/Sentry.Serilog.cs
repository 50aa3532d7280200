// Replaces the Sentry.Serilog package, which is not served here: a Serilog sink that hands each
// log event on to the Sentry SDK, as an event or a breadcrumb by its level.
namespace Sentry.Serilog
{
	using System;
	using global::Serilog.Core;
	using global::Serilog.Events;

	/// <summary>
	///     Sentry options with the levels that make breadcrumbs and events.
	/// </summary>
	public class SentrySerilogOptions : SentryOptions
	{
		public LogEventLevel MinimumBreadcrumbLevel { get; set; }

		public LogEventLevel MinimumEventLevel { get; set; }
	}

	/// <summary>
	///     Sink that owns the Sentry SDK from its creation to its disposal.
	/// </summary>
	public sealed class SentrySink : ILogEventSink, IDisposable
	{
		private readonly SentrySerilogOptions options;

		private readonly IDisposable sdk;

		public SentrySink(SentrySerilogOptions options)
		{
			this.options = options;
			this.sdk = SentrySdk.Init(options);
		}

		/// <summary>
		///     Sends an event at or above MinimumEventLevel, else adds a breadcrumb at or above
		///     MinimumBreadcrumbLevel.
		/// </summary>
		public void Emit(LogEvent logEvent)
		{
			// Serilog's Verbose and Debug map to Sentry's Debug, each level above to the next;
			// breadcrumb levels stand one lower than event levels.
			var message = logEvent.RenderMessage();
			var level = Math.Max(0, (int)logEvent.Level - 1);
			if (logEvent.Level >= this.options.MinimumEventLevel)
			{
				SentrySdk.CaptureEvent(
					new SentryEvent(logEvent.Exception) { Message = message, Level = (SentryLevel)level });
			}
			else if (logEvent.Level >= this.options.MinimumBreadcrumbLevel)
			{
				SentrySdk.AddBreadcrumb(message, level: (BreadcrumbLevel)(level - 1));
			}
		}

		/// <summary>
		///     Disposes the SDK, which flushes what is queued.
		/// </summary>
		public void Dispose() => this.sdk.Dispose();
	}
}

namespace Serilog
{
	using System;
	using Configuration;
	using Sentry.Serilog;

	/// <summary>
	///     Adds the Sentry sink.
	/// </summary>
	public static class SentrySinkExtensions
	{
		public static LoggerConfiguration Sentry(
			this LoggerSinkConfiguration loggerConfiguration,
			Action<SentrySerilogOptions> configureOptions)
		{
			var options = new SentrySerilogOptions();
			configureOptions(options);
			return loggerConfiguration.Sink(new SentrySink(options));
		}
	}
}
