namespace Plugin.LogEventSinks
{
    using System;
    using Resto.Front.Api;
    using Serilog.Core;
    using Serilog.Events;

    /// <summary>
    ///     Custom sink to write log events to standard iiko log.
    /// </summary>
    public class IikoSink : ILogEventSink
    {
        /// <summary>
        ///     Format provider.
        /// </summary>
        private readonly IFormatProvider _formatProvider;

        /// <summary>
        ///     Initializes a new instance of the <see cref="IikoSink" /> class.
        /// </summary>
        /// <param name="formatProvider">Format provider</param>
        public IikoSink(
            IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        /// <summary>
        ///     Emit implementation.
        /// </summary>
        /// <param name="logEvent">Log event</param>
        public void Emit(
            LogEvent logEvent)
        {
            // A null format provider renders with the current culture.
            var text = logEvent.RenderMessage(_formatProvider);
            if (logEvent.Level >= LogEventLevel.Error && logEvent.Exception != null)
            {
                PluginContext.Log.Error(text, logEvent.Exception);
                return;
            }

            // Error or Fatal without an exception; with one it was handled above.
            if (logEvent.Level >= LogEventLevel.Error)
            {
                PluginContext.Log.Error(text);
                return;
            }

            if (logEvent.Level == LogEventLevel.Information)
            {
                PluginContext.Log.Info(text);
                return;
            }

            // Every level other than Error, Fatal and Information, including Debug and Verbose, is
            // written as a warning.
            PluginContext.Log.Warn(text);
        }
    }
}
