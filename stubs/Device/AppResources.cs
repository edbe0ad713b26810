// Reads the app's resources the way aapt and the runtime would: ids and names through the app's Resource class,
// layouts, menus, strings and styles from the Resources folder copied beside the build output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace StandIn
{
    public class AppResources
    {
        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly Type resource;
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public readonly Dictionary<string, string> StyleParents = new Dictionary<string, string>();
        public readonly string BaseDir;

        public AppResources(Assembly app)
        {
            var designer = app.GetCustomAttribute<Android.Runtime.ResourceDesignerAttribute>();
            resource = app.GetType(designer?.FullName ?? app.GetName().Name + ".Resource", true);
            BaseDir = Path.GetDirectoryName(app.Location);
            // Only the default values folder is read, so qualified folders such as values-fr,
            // which Android picks by configuration, never apply.
            var values = Path.Combine(BaseDir, "Resources", "values");
            if (Directory.Exists(values))
                foreach (var file in Directory.GetFiles(values, "*.xml"))
                {
                    var root = XDocument.Load(file).Root;
                    foreach (var s in root.Elements("string"))
                        strings[(string)s.Attribute("name")] = s.Value;
                    foreach (var s in root.Elements("style"))
                        StyleParents[(string)s.Attribute("name")] = (string)s.Attribute("parent");
                }
        }

        Type Kind(string kind, bool framework) => framework
            ? typeof(Android.Resource).GetNestedType(kind)
            : resource.GetNestedType(kind);

        /// <summary>The resource name of an id of the given kind (Id, Layout, Drawable, Style, String, Menu), or null.</summary>
        public string Name(string kind, int id)
        {
            foreach (var framework in new[] { false, true })
            {
                var type = Kind(kind, framework);
                var field = type?.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
                if (field != null) return field.Name;
            }
            return null;
        }

        public int Id(string kind, string name, bool framework = false)
        {
            var field = Kind(kind, framework)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field == null) throw new InvalidOperationException($"the app's Resource.{kind} has no '{name}'");
            return (int)field.GetValue(null);
        }

        public XElement Xml(string folder, string kind, int id)
        {
            var name = Name(kind, id) ?? throw new InvalidOperationException($"no {kind} resource with id {id}");
            var dir = Path.Combine(BaseDir, "Resources", folder);
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name) : null;
            if (file == null) throw new FileNotFoundException($"Resources/{folder}/{name} is missing");
            return XDocument.Load(file).Root;
        }

        public string GetString(int id) => strings.TryGetValue(Name("String", id) ?? "", out var s) ? s : throw new InvalidOperationException($"no string with id {id}");

        /// <summary>Plain text, or the value of a @string/ reference.</summary>
        public string Text(string raw) => raw != null && raw.StartsWith("@string/") ? strings[raw.Substring(8)] : raw;

        /// <summary>The id that @+id/name or @id/name stands for; @android:id/ names come from the framework's ids.</summary>
        public int ViewId(string raw)
        {
            if (raw == null) return 0;
            if (raw.StartsWith("@android:id/")) return Id("Id", Capitalize(raw.Substring(12)), true);
            return Id("Id", raw.Substring(raw.IndexOf('/') + 1));
        }

        public int DrawableId(string raw) => raw != null && raw.StartsWith("@drawable/") ? Id("Drawable", raw.Substring(10)) : 0;

        static string Capitalize(string s) => string.Concat(s.Split('_').Select(p => p.Length == 0 ? p : char.ToUpper(p[0]) + p.Substring(1)));
    }
}
