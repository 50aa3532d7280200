namespace Plugin.SailPlay
{
	using System;
	using System.Collections.Generic;
	using Serilog;

	/// <summary>
	///     SailPlay loyalty integration.
	/// </summary>
	public static class Main
	{
		/// <summary>
		///     Starts the integration.
		/// </summary>
		/// <param name="subscriptions">Subscription tokens, released by the plugin on Dispose</param>
		/// <param name="projectName">Project name</param>
		/// <param name="releaseType">Release type</param>
		/// <param name="releaseVersion">Release version</param>
		public static void Run(
			Stack<IDisposable> subscriptions,
			string projectName,
			string releaseType,
			string releaseVersion)
		{
			Log.Information(
				"SailPlay started: {ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}, terminal:{TerminalName}",
				projectName,
				releaseVersion,
				releaseType,
				PluginContext.Operations.GetHostTerminal().Name);
		}

		/// <summary>
		///     Stops the integration.
		/// </summary>
		public static void Stop()
		{
			Log.Information("SailPlay stopped.");
		}
	}
}
