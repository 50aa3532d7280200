namespace Plugin
{
	/// <summary>
	///     Plugin constants.
	/// </summary>
	public static class Consts
	{
		/// <summary>
		///     Plugin license module Id.
		/// </summary>
		public const int PluginLicenseModuleId = 21016318;

		/// <summary>
		///     Сервер МАСТЕРА.
		/// </summary>
		public const string SentryDsn = "https://SENTRY_PUBLIC_KEY@sentry.vendor.example/15";

		/// <summary>
		///     ЭЛЛК(никогда не рабочий).
		/// </summary>
		public const string ElkUrl = "https://crm4rest.elk.vendor.example";

		/// <summary>
		///     Версия iiko.
		/// </summary>
		public const string ReleaseVersion = "10.12.10";

		/// <summary>
		///     Test
		/// </summary>
		public const string ReleaseType = "dev";

		/// <summary>
		///     iiko-sailplay.
		/// </summary>
		public const string ProjectName = "iiko-sailplay";

		/// <summary>
		///     plugin.
		/// </summary>
		public const string SourceName = "plugin";

		/// <summary>
		///     Plugin.SailPlayPlugin
		/// </summary>
		public const string PluginName = "Plugin.SailPlayPlugin";
	}
}
