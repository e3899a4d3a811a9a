// Stand-in for the outside package's usage telemetry: it records nothing and sends nothing.
namespace Syncfusion.Maui.Core
{
    public enum TelemetryComponentName
    {
        ComboBox
    }

    public static class TelemetryHelper
    {
        public static void LogTelemetry(object control, Type controlType, TelemetryComponentName component, bool isFeature, string featureName, string product)
        {
        }
    }
}
