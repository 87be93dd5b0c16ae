// Stand-in for Serilog.Sinks.Xamarin's Android sink: WriteTo.AndroidLog() writes to the host's logcat,
// which is standard error here (the screen is standard output).
using System;
using System.IO;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Display;

namespace Serilog
{
    public static class LoggerConfigurationXamarinExtensions
    {
        private const string DefaultAndroidLogOutputTemplate = "[{Level:u3}] {SourceContext}: {Message:lj}{NewLine}{Exception}";

        public static LoggerConfiguration AndroidLog(
            this LoggerSinkConfiguration sinkConfiguration,
            LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum,
            string outputTemplate = DefaultAndroidLogOutputTemplate,
            IFormatProvider? formatProvider = null)
        {
            return sinkConfiguration.Sink(new LogcatSink(new MessageTemplateTextFormatter(outputTemplate, formatProvider)), restrictedToMinimumLevel);
        }

        private sealed class LogcatSink : ILogEventSink
        {
            private readonly ITextFormatter _formatter;

            public LogcatSink(ITextFormatter formatter)
            {
                _formatter = formatter;
            }

            public void Emit(LogEvent logEvent)
            {
                var line = new StringWriter();
                _formatter.Format(logEvent, line);
                // The level shows only as text in the line; the real sink also gives logcat each
                // event at its own priority.
                Console.Error.Write(line.ToString());
            }
        }
    }
}
