// Stand-in for the Android host (Mono.Android): Android can't run here. Only the members the app calls,
// plus Host, through which the launcher does the host's part. Activities live on a stack; layouts are built
// from the app's Resources/layout files; the WebView writes each url it loads as a line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        internal static readonly Application Instance = new Application();
        public static Context Context => Instance;
    }

    /// <summary>The host's side: the app's assembly, the activity in front, and the start.</summary>
    public static class Host
    {
        public static Assembly App { get; private set; }
        public static string AppDir => Path.GetDirectoryName(App.Location);
        public static Activity Front => Activity.Stack.LastOrDefault();

        /// <summary>The page in front: the WebView of the activity in front.</summary>
        public static WebView Page => Front.Content.All().OfType<WebView>().First();

        /// <summary>Starts the app's activity marked MainLauncher.</summary>
        public static void Start(Assembly app)
        {
            App = app;
            Activity.Start(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        }

        /// <summary>The app's Resource class, whose nested classes hold the resource ids.</summary>
        internal static Type Resources => App.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
    }

    public class Activity : Context
    {
        internal static readonly List<Activity> Stack = new List<Activity>();
        bool resumed;
        internal View Content;

        public Window Window { get; } = new Window();
        public Application Application => Application.Instance;

        internal static void Start(Type type)
        {
            var behind = Host.Front;
            if (behind != null && behind.resumed)
            {
                behind.resumed = false;
                behind.OnPause();
            }
            var activity = (Activity)Activator.CreateInstance(type);
            Stack.Add(activity);
            activity.OnCreate(null);
            if (Stack.Contains(activity))
            {
                activity.resumed = true;
                activity.OnResume();
            }
        }

        /// <summary>
        /// These bodies are empty here, and overrides need not call them, whereas Android throws
        /// SuperNotCalledException when an override of OnCreate, OnResume or OnPause skips the base
        /// call.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }

        /// <summary>Back, unhandled, closes the activity.</summary>
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back) return false;
            Finish();
            return true;
        }

        /// <summary>
        /// Returns true and changes nothing, where Android's window takes up the feature.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;
        public void SetContentView(int layoutResID) => Content = LayoutInflater.FromContext(this).Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);
        /// <summary>
        /// Runs the new activity's OnCreate and OnResume within this call, where Android starts it
        /// only after the calling code returns.
        /// </summary>
        public void StartActivity(Intent intent) => Start(intent.Component);
        /// <summary>
        /// Only drops the activity from the stack, so the one behind is not resumed, unlike
        /// Android, which resumes it and destroys this one.
        /// </summary>
        public void Finish() => Stack.Remove(this);
    }
}

namespace Android.Content
{
    public class Context { }

    public class Intent
    {
        internal readonly Type Component;
        public Intent(Context packageContext, Type type) { Component = type; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        /// <summary>Would hand the app's resource ids to its libraries; no library of this stand-in reads them.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Views
{
    public enum WindowFeatures { NoTitle = 1 }

    [Flags]
    public enum WindowManagerFlags { Fullscreen = 0x400 }

    public enum Keycode { Back = 4 }

    public enum KeyEventActions { Down = 0 }

    public class KeyEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code) { }
    }

    public class Window
    {
        /// <summary>
        /// Ignores the flags, where Android applies them to the window.
        /// </summary>
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { }
    }

    public class View
    {
        internal readonly List<View> Children = new List<View>();
        public int Id { get; set; }

        internal IEnumerable<View> All() => Children.SelectMany(c => c.All()).Prepend(this);

        public T FindViewById<T>(int id) where T : View => (T)All().FirstOrDefault(v => v.Id == id);
    }

    public class LayoutInflater
    {
        public static LayoutInflater FromContext(Context context) => new LayoutInflater();

        /// <summary>Builds the views that the app's Resources/layout/&lt;name&gt;.axml declares.</summary>
        public View Inflate(int resource, View root)
        {
            var name = Android.App.Host.Resources.GetNestedType("Layout").GetFields().Single(f => (int)f.GetRawConstantValue() == resource).Name;
            var view = Build(XElement.Load(Path.Combine(Android.App.Host.AppDir, "Resources", "layout", name + ".axml")));
            // Returns the built view even when root is given, where Android adds it to root and
            // returns root.
            root?.Children.Add(view);
            return view;
        }

        static View Build(XElement element)
        {
            // An element naming no known View type becomes a plain View, where Android throws
            // InflateException.
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
            var view = (View)Activator.CreateInstance(type ?? typeof(View));
            var id = element.Attributes().FirstOrDefault(a => a.Name.LocalName == "id")?.Value;
            if (id != null)
            {
                var field = Android.App.Host.Resources.GetNestedType("Id").GetField(id.Substring(id.IndexOf('/') + 1))
                    ?? throw new InvalidOperationException("No resource id for " + id);
                view.Id = (int)field.GetRawConstantValue();
            }
            view.Children.AddRange(element.Elements().Select(Build));
            return view;
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool DisplayZoomControls { get; set; }
        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public class WebView : View
    {
        const string Asset = "file:///android_asset/";
        readonly List<string> history = new List<string>();
        WebViewClient client;

        public WebSettings Settings { get; } = new WebSettings();
        public void SetWebViewClient(WebViewClient client) => this.client = client;

        /// <summary>The renderer's scripts can't run here, so no page calls into the object.</summary>
        public void AddJavascriptInterface(object obj, string interfaceName) { }

        public void LoadUrl(string url)
        {
            Console.WriteLine(url);
            if (url.StartsWith("javascript:")) return;
            if (url.StartsWith(Asset) && !File.Exists(Path.Combine(Android.App.Host.AppDir, "Assets", url.Substring(Asset.Length).Split('?')[0])))
            {
                Console.WriteLine("not found: " + url);
                return;
            }
            history.Add(url);
        }

        public bool CanGoBack() => history.Count > 1;

        public void GoBack()
        {
            // With one history entry or none this throws, where Android's WebView stays on its
            // page.
            history.RemoveAt(history.Count - 1);
            Console.WriteLine(history[history.Count - 1]);
        }

        /// <summary>A link that the page opens: the client may take it, else the page loads it.</summary>
        public void Open(string url)
        {
            if (client == null || !client.ShouldOverrideUrlLoading(this, url)) LoadUrl(url);
        }
    }
}

namespace Android.Widget
{
    public class Button : View
    {
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }
}
