namespace Example
{
	using System;
	using Plugin;
	using Resto.Front.Api;

	/// <summary>
	///     Plays iiko Front's part: sets the host terminal and restaurant, loads the plugin and
	///     unloads it after a line on standard input.
	/// </summary>
	public static class Program
	{
		/// <summary>
		///     Arguments: terminal name, restaurant name, department code; none means no host terminal.
		/// </summary>
		public static void Main(string[] args)
		{
			if (args.Length > 2)
			{
				PluginContext.Operations.HostTerminal = new Terminal { Id = Guid.NewGuid(), Name = args[0] };
				PluginContext.Operations.HostRestaurant = new Restaurant { Name = args[1], DepartmentCode = args[2] };
			}

			var plugin = new EntryPoint();
			Console.ReadLine();
			plugin.Dispose();
		}
	}
}
