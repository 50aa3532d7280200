namespace Plugin.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using Extensions;
	using Resto.Front.Api;
	using Sentry;
	using Serilog;
	using Xunit;

	/// <summary>
	///     The plugin's jobs, with the Resto.Front.Api stand-in playing the host and the terminal log
	///     read from the console. One class, as the host, Serilog's logger and Sentry's SDK are static.
	/// </summary>
	public class EntryPointTests
	{
		/// <summary>
		/// A "\n" newline lets the assertions match line breaks the same way on every platform.
		/// </summary>
		private readonly StringWriter terminalLog = new StringWriter { NewLine = "\n" };

		public EntryPointTests()
		{
			// The terminal log writes to the console, so the redirect must come before anything
			// logs.
			Console.SetOut(this.terminalLog);
			PluginContext.Operations.HostTerminal = new Terminal { Id = Guid.NewGuid(), Name = "Front 1" };
			PluginContext.Operations.HostRestaurant = new Restaurant { Name = "Cafe Nord", DepartmentCode = "D-7" };
		}

		[Fact]
		public void StartWarnsAndSendsOnlyWarningsToSentryWithTheHostTags()
		{
			var events = new List<SentryEvent>();
			using (new EntryPoint())
			{
				// The processor records each event as the SDK captures it and returns it
				// unchanged, so sending goes on.
				SentrySdk.ConfigureScope(scope => scope.AddEventProcessor(e =>
				{
					events.Add(e);
					return e;
				}));
				Log.Information("Breadcrumb");
				Log.Warning("Event");
			}

			Assert.Contains("\nWARN Start project:", this.terminalLog.ToString());
			var sent = Assert.Single(events);
			Assert.Equal("Event", sent.Message.Message);
			Assert.Contains(sent.Breadcrumbs, crumb => crumb.Message == "Breadcrumb");
			Assert.Equal("Front 1", sent.Tags["TerminalName"]);
			Assert.Equal("Cafe Nord", sent.Tags["RestaurantName"]);
			Assert.Equal("D-7", sent.Tags["DepartmentCode"]);
			Assert.Equal(Consts.ProjectName, sent.Tags["ProjectName"]);
		}

		[Fact]
		public void StartWithoutHostTerminalWritesTheErrorToTheTerminalLog()
		{
			// Cleared after the constructor set it, so the start error must be the first terminal
			// log line.
			PluginContext.Operations.HostTerminal = null;
			new EntryPoint();
			Assert.StartsWith("ERROR ", this.terminalLog.ToString());
		}

		[Fact]
		public void StopEndsSailPlayBeforeTheViewSessionAndLogsPluginStopped()
		{
			new EntryPoint().Dispose();
			var log = this.terminalLog.ToString();
			// The lower bound 0 also fails the test if "SailPlay stopped." is missing, since
			// IndexOf then gives -1.
			Assert.InRange(log.IndexOf("INFO SailPlay stopped."), 0, log.IndexOf("INFO View session shut down."));
			Assert.EndsWith("\nINFO Plugin stopped.\n", log);
		}

		[Fact]
		public void IikoSinkWritesEachLevelToItsTerminalLogCallInTheGivenCulture()
		{
			var logger = new LoggerConfiguration().MinimumLevel.Debug()
				.WriteTo.IikoSink(new CultureInfo("ru-RU"))
				.CreateLogger();
			logger.Error(new InvalidOperationException(), "Failed at {Value}", 1.5);
			logger.Error("Error");
			logger.Fatal(new InvalidOperationException(), "Fatal");
			logger.Information("Information");
			logger.Debug("Debug");
			// Under ru-RU, 1.5 renders as "1,5"; Fatal goes to ERROR and Debug to WARN.
			Assert.Equal(
				"ERROR Failed at 1,5 (System.InvalidOperationException)\nERROR Error\nERROR Fatal (System.InvalidOperationException)\nINFO Information\nWARN Debug\n",
				this.terminalLog.ToString());
		}
	}
}
