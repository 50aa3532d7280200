namespace Plugin.SailPlay
{
	using Resto.Front.Api;

	/// <summary>
	///     The SailPlay part's hold on the host.
	/// </summary>
	public static class PluginContext
	{
		/// <summary>
		///     Host operations.
		/// </summary>
		public static OperationService Operations { get; private set; }

		/// <summary>
		///     Takes the host's operations; runs after the logger is set up.
		/// </summary>
		public static void Initialize()
		{
			Operations = Resto.Front.Api.PluginContext.Operations;
		}
	}
}
