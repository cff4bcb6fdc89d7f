using BarcodeScanner.Mobile;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Markup;
using Microsoft.ApplicationInsights;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.ApplicationInsights;
using Plugin.Maui.Audio;
using Plugin.Maui.KeyListener;
using Retread.Mobile.Handlers;
using Retread.Mobile.Mvvm;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;
using Sentry.Extensions.Logging;
using Sentry.Maui;

namespace Retread.Mobile;

public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();
		builder
			.UseMauiApp<App>()
			.UseMauiCommunityToolkit()
			.UseMauiCommunityToolkitMarkup()
			.ConfigureFonts(fonts =>
			{
				fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
				fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");

				fonts.AddFont("FontAwesome6Pro-Regular-400.otf", "FontAwesomeRegular");
				fonts.AddFont("FontAwesome6Pro-Solid-900.otf", "FontAwesomeSolid");
			})
			.ConfigureMauiHandlers(config =>
			{
				config.AddMauiControlsHandlers();
#if ANDROID
				config.AddHandler<Entry, BorderlessEntryHandler>();
				config.AddHandler<Editor, BorderlessEditorHandler>();
				config.AddHandler<DatePicker, BorderlessDatePickerHandler>();
#endif
				config.AddHandler<Switch, NoLabelSwitchHandler>();
				config.AddBarcodeScannerHandler();
				// Only these formats are decoded by the camera scanner.
				Methods.SetSupportBarcodeFormat(BarcodeFormats.Code128 | BarcodeFormats.Code39 | BarcodeFormats.Ean13 | BarcodeFormats.Itf | BarcodeFormats.Upca | BarcodeFormats.Upce);
			})
			.UseKeyListener()
			.UseSentry(options =>
			{
				// Blank settings leave the Sentry defaults in place.
				if (!string.IsNullOrWhiteSpace(builder.Configuration["SentrySettings:Dsn"]))
					options.Dsn = builder.Configuration["SentrySettings:Dsn"];
				if (!string.IsNullOrWhiteSpace(builder.Configuration["SentrySettings:Environment"]))
					options.Environment = builder.Configuration["SentrySettings:Environment"];

				// About one transaction in ten is traced.
				options.TracesSampleRate = 0.1;
			});
		
		// The file is read synchronously and must be added before the connection-string check
		// below reads from it. A missing file stops startup.
		builder.Configuration.AddJsonStream(FileSystem.OpenAppPackageFileAsync("Settings.json").GetAwaiter().GetResult()!);

		builder.Services.AddSingleton(AudioManager.Current);

		builder.Logging.AddSentry(option =>
		{
			// UseSentry already initializes the SDK, so this logger provider only feeds it.
			option.InitializeSdk = false;
			// Warnings and above become Sentry events; Information and above are kept as
			// breadcrumbs.
			option.MinimumEventLevel = LogLevel.Warning;
			option.MinimumBreadcrumbLevel = LogLevel.Information;
		});

		if (!string.IsNullOrWhiteSpace(builder.Configuration["ApplicationInsights:ConnectionString"]))
		{
			builder.Logging.AddApplicationInsights(
				configureTelemetryConfiguration: (configuration) =>
				{
					configuration.TelemetryInitializers.Add(new TelemetryInitializer());
					configuration.ConnectionString = builder.Configuration["ApplicationInsights:ConnectionString"];
				},
				configureApplicationInsightsLoggerOptions: (options) =>
				{
					options.IncludeScopes = true;
					options.TrackExceptionsAsExceptionTelemetry = true;
				}
			);
			// Crash logging is enabled only when Application Insights is configured.
			builder.AddCrashLogging();
		}

		MvvmModule.RegisterServices(builder.Services);
		ViewModule.RegisterServices(builder.Services);

		return builder.Build();
	}
}
