// Stand-in for the Awesome.Iiko.ViewSession package (the session that the plugin's views run in),
// which is not served here: it only tells the terminal log that the session started or shut down.
namespace Awesome.Iiko.ViewSession
{
	using Resto.Front.Api;

	/// <summary>
	///     View session.
	/// </summary>
	public static class ViewSession
	{
		public static void Initialize() => PluginContext.Log.Info("View session started.");

		public static void Shutdown() => PluginContext.Log.Info("View session shut down.");
	}
}
