// Stand-in placeholders for namespaces and types that the app imports or declares but does not use.
namespace Android.Graphics { public class GraphicsPlaceholder { } }
namespace Android.Graphics.Drawables { public class DrawablesPlaceholder { } }
namespace Android.Webkit { public class WebView { } }
namespace Android.Provider
{
    public static class Settings { }
    public static class AlarmClock { }
}
namespace Android.Icu.Util { public class IcuUtilPlaceholder { } }
namespace Android.Icu.Text { public class IcuTextPlaceholder { } }
namespace Android.Transitions { public class TransitionsPlaceholder { } }
namespace Android.Database { public class DatabasePlaceholder { } }
namespace Android.Gms.Common.Data { public class DataPlaceholder { } }
