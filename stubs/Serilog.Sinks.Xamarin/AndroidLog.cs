// Stand-in for Serilog.Sinks.Xamarin (the package is not served here): events are written to the
// phone's log (Android.Util.Log) at their level, formatted with the output template.
using System.IO;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;

namespace Serilog
{
    public static class LoggerConfigurationXamarinExtensions
    {
        public static LoggerConfiguration AndroidLog(this LoggerSinkConfiguration sinkConfiguration, string outputTemplate) =>
            sinkConfiguration.Sink(new AndroidLogSink(new MessageTemplateTextFormatter(outputTemplate)));

        class AndroidLogSink : ILogEventSink
        {
            readonly MessageTemplateTextFormatter formatter;

            public AndroidLogSink(MessageTemplateTextFormatter formatter) { this.formatter = formatter; }

            public void Emit(LogEvent logEvent)
            {
                var writer = new StringWriter();
                formatter.Format(logEvent, writer);
                var text = writer.ToString().TrimEnd();
                var tag = logEvent.Properties.TryGetValue("SourceContext", out var context) ? context.ToString().Trim('"') : "Serilog";
                // Serilog's levels, Verbose to Fatal, are Android's priorities Verbose to Assert.
                Android.Util.Log.WriteLine((Android.Util.LogPriority)((int)logEvent.Level + 2), tag, text);
            }
        }
    }
}
