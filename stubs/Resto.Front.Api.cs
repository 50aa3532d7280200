// Stand-in for iiko Front's plugin API (Resto.Front.Api), which comes only with the terminal:
// just the members that the plugin calls. Whoever plays the host sets the terminal and
// restaurant; the terminal log writes to the console. Nothing here checks or grants a licence.
namespace Resto.Front.Api
{
	using System;

	/// <summary>
	///     Plugin that the host creates and disposes.
	/// </summary>
	public interface IFrontPlugin : IDisposable
	{
	}

	/// <summary>
	///     What the host gives its plugins.
	/// </summary>
	public static class PluginContext
	{
		/// <summary>
		///     Terminal log.
		/// </summary>
		public static TerminalLog Log { get; } = new TerminalLog();

		/// <summary>
		///     Host operations.
		/// </summary>
		public static OperationService Operations { get; } = new OperationService();
	}

	/// <summary>
	///     Terminal log: one console line an entry, led by its level.
	/// </summary>
	public class TerminalLog
	{
		public void Info(string message) => Console.WriteLine("INFO " + message);

		public void Warn(string message) => Console.WriteLine("WARN " + message);

		public void Error(string message) => Console.WriteLine("ERROR " + message);

		public void Error(string message, Exception exception) =>
			this.Error(message + " (" + exception.GetType().FullName + ")");
	}

	/// <summary>
	///     Host operations; the host's part is set by whoever plays it.
	/// </summary>
	public class OperationService
	{
		public Terminal HostTerminal { get; set; }

		public Restaurant HostRestaurant { get; set; }

		public Terminal GetHostTerminal() => this.HostTerminal;

		public Restaurant GetHostRestaurant() => this.HostRestaurant;
	}

	/// <summary>
	///     Terminal.
	/// </summary>
	public class Terminal
	{
		public Guid Id { get; set; }

		public string Name { get; set; }
	}

	/// <summary>
	///     Restaurant.
	/// </summary>
	public class Restaurant
	{
		public string Name { get; set; }

		public string DepartmentCode { get; set; }
	}
}

namespace Resto.Front.Api.Attributes
{
	using System;

	/// <summary>
	///     Licence module that the host checks before it loads the plugin.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginLicenseModuleIdAttribute : Attribute
	{
		public PluginLicenseModuleIdAttribute(int moduleId)
		{
			this.ModuleId = moduleId;
		}

		public int ModuleId { get; }
	}
}
