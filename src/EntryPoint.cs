/*
 * Starts the plugin inside the iiko front host and stops it. The constructor sets up Serilog with
 * a Sentry sink and an iiko sink, starts the view session, then runs the SailPlay main logic,
 * which is handed a shared stack of subscriptions. Dispose stops that logic, disposes the
 * subscriptions in reverse order, shuts down the view session, and flushes the logger last.
 */
namespace Plugin
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.InteropServices;
	using Awesome.Iiko.ViewSession;
	using Extensions;
	using LogEventSinks;
	using Resto.Front.Api;
	using Resto.Front.Api.Attributes;
	using Sentry;
	using Sentry.Serilog;
	using Serilog;
	using Serilog.Events;
	using Log = Serilog.Log;

	/// <summary>
	///     Plugin entry point.
	/// </summary>
	[PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
	public sealed class EntryPoint : IFrontPlugin
	{
		/// <summary>
		///     Subscription tokens.
		/// </summary>
		private readonly Stack<IDisposable> subscriptions;

		/// <summary>
		///     Initializes a new instance of the <see cref="EntryPoint" /> class.
		/// </summary>
		public EntryPoint()
		{
			// Created before the try block, so Dispose can always drain the stack even if startup
			// fails partway.
			this.subscriptions = new Stack<IDisposable>();

			try
			{
				// The logger is configured first so that Serilog calls made by the later steps
				// reach its sinks.
				this.InitializeComponents();
				ViewSession.Initialize();
				SailPlay.Main.Run(
					this.subscriptions,
					Consts.ProjectName,
					Consts.ReleaseType,
					Consts.ReleaseVersion);

				// Logged as a warning because only Warning and above become Sentry events;
				// Information only becomes a breadcrumb.
				Log.Warning(
					"Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
					Consts.ProjectName,
					Consts.ReleaseVersion,
					Consts.ReleaseType);
			}
			catch (Exception e)
			{
				// The host log is used because a failure may happen before the Serilog logger
				// exists.
				PluginContext.Log.Error(e.Message, e);
			}
		}

		private void InitializeComponents()
		{
			InitializeLogger();
			SailPlay.PluginContext.Initialize();
		}

		private static void InitializeLogger()
		{
			Log.Logger = new LoggerConfiguration()
				.Enrich.WithProperty("ProjectName", Consts.ProjectName)
				.Enrich.WithProperty("SourceName", Consts.SourceName)
				.Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
				.Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
				.WriteTo.Sentry(options =>
				{
					options.Dsn = Consts.SentryDsn;
					options.SendDefaultPii = true;
					options.StackTraceMode = StackTraceMode.Enhanced;
					options.MaxBreadcrumbs = 100;
					options.Environment = Consts.ReleaseType;
					options.Release = Consts.ReleaseVersion;
					options.MinimumBreadcrumbLevel = LogEventLevel.Information;
					options.MinimumEventLevel = LogEventLevel.Warning;
					options.DefaultTags.Add("ProjectName", Consts.ProjectName);
					options.DefaultTags.Add("SourceName", Consts.SourceName);
					options.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
					options.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
					AddIikoTags(options);
				})
				.WriteTo.IikoSink()
				.CreateLogger();
		}

		/// <summary>
		///     Добавление информации о ресторане и його отделении
		/// </summary>
		private static void AddIikoTags(SentrySerilogOptions options)
		{
			// These tags are read once, so they stay fixed for the logger's lifetime.
			var terminal = PluginContext.Operations.GetHostTerminal();
			options.DefaultTags.Add("TerminalId", terminal.Id.ToString());
			options.DefaultTags.Add("TerminalName", terminal.Name);

			var restaurant = PluginContext.Operations.GetHostRestaurant();
			options.DefaultTags.Add("RestaurantName", restaurant.Name);
			options.DefaultTags.Add("DepartmentCode", restaurant.DepartmentCode);
		}

		/// <summary>
		///     Do dispose actions.
		/// </summary>
		public void Dispose()
		{
			try
			{
				SailPlay.Main.Stop();
			}
			catch (InvalidComObjectException)
			{
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}

			// Each subscription is disposed in its own try, so one failure does not stop the rest
			// from being disposed.
			while (this.subscriptions.Any())
			{
				try
				{
					this.subscriptions.Pop().Dispose();
				}
				catch (InvalidComObjectException)
				{
					// Do not log this error
				}
				catch (Exception e)
				{
					PluginContext.Log.Error(e.Message, e);
				}
			}

			try
			{
				ViewSession.Shutdown();
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}

			// Flushed after teardown so that errors logged during shutdown are still sent.
			Log.CloseAndFlush();

			// The host log is used because Serilog has already been closed.
			PluginContext.Log.Info("Plugin stopped.");
		}
	}
}
