// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.Regions (region manager, regions, navigation
// with its journal and parameters, the navigation interfaces and the view attributes). Regions are kept in
// memory; a navigation request records its target in the region's journal. Nothing is shown, since WPF does
// not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    public class NavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();

        public NavigationParameters() { }

        public NavigationParameters(string query)
        {
            if (string.IsNullOrEmpty(query)) return;
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var i = pair.IndexOf('=');
                if (i < 0) Add(Uri.UnescapeDataString(pair), string.Empty);
                else Add(Uri.UnescapeDataString(pair.Substring(0, i)), Uri.UnescapeDataString(pair.Substring(i + 1)));
            }
        }

        public object this[string key]
        {
            get { foreach (var e in entries) if (string.Equals(e.Key, key, StringComparison.Ordinal)) return e.Value; return null; }
        }

        public int Count => entries.Count;

        public IEnumerable<string> Keys => entries.Select(e => e.Key);

        public void Add(string key, object value) => entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => entries.Any(e => string.Equals(e.Key, key, StringComparison.Ordinal));

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString()
        {
            if (entries.Count == 0) return string.Empty;
            return "?" + string.Join("&", entries.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value?.ToString() ?? string.Empty)));
        }
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri, NavigationParameters navigationParameters = null)
        {
            NavigationService = navigationService;
            Uri = uri;
            var s = uri?.OriginalString ?? string.Empty;
            var q = s.IndexOf('?');
            Parameters = navigationParameters ?? new NavigationParameters(q >= 0 ? s.Substring(q) : null);
        }

        public IRegionNavigationService NavigationService { get; private set; }
        public Uri Uri { get; private set; }
        public NavigationParameters Parameters { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result) { Context = context; Result = result; }
        public NavigationContext Context { get; private set; }
        public bool? Result { get; private set; }
        public Exception Error { get; set; }
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext) { NavigationContext = navigationContext; }
        public NavigationContext NavigationContext { get; private set; }
        public Uri Uri => NavigationContext?.Uri;
    }

    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    public interface IRegionNavigationJournalEntry
    {
        Uri Uri { get; set; }
        NavigationParameters Parameters { get; set; }
    }

    public class RegionNavigationJournalEntry : IRegionNavigationJournalEntry
    {
        public Uri Uri { get; set; }
        public NavigationParameters Parameters { get; set; }
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }
        bool CanGoForward { get; }
        IRegionNavigationJournalEntry CurrentEntry { get; }
        void GoBack();
        void GoForward();
        void RecordNavigation(IRegionNavigationJournalEntry entry);
        void Clear();
    }

    public interface IRegionNavigationService
    {
        IRegion Region { get; set; }
        IRegionNavigationJournal Journal { get; }
        event EventHandler<RegionNavigationEventArgs> Navigated;
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters = null);
    }

    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        private readonly Stack<IRegionNavigationJournalEntry> back = new Stack<IRegionNavigationJournalEntry>();
        private readonly Stack<IRegionNavigationJournalEntry> forward = new Stack<IRegionNavigationJournalEntry>();

        public bool CanGoBack => back.Count > 0;
        public bool CanGoForward => forward.Count > 0;
        public IRegionNavigationJournalEntry CurrentEntry { get; private set; }

        public void GoBack()
        {
            if (!CanGoBack) return;
            if (CurrentEntry != null) forward.Push(CurrentEntry);
            CurrentEntry = back.Pop();
        }

        public void GoForward()
        {
            if (!CanGoForward) return;
            if (CurrentEntry != null) back.Push(CurrentEntry);
            CurrentEntry = forward.Pop();
        }

        public void RecordNavigation(IRegionNavigationJournalEntry entry)
        {
            if (CurrentEntry != null) back.Push(CurrentEntry);
            forward.Clear();
            CurrentEntry = entry;
        }

        public void Clear() { back.Clear(); forward.Clear(); CurrentEntry = null; }
    }

    public class RegionNavigationService : IRegionNavigationService
    {
        public IRegion Region { get; set; }
        public IRegionNavigationJournal Journal { get; } = new RegionNavigationJournal();
        public event EventHandler<RegionNavigationEventArgs> Navigated;

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters = null)
        {
            var context = new NavigationContext(this, target, navigationParameters);
            Journal.RecordNavigation(new RegionNavigationJournalEntry { Uri = target, Parameters = context.Parameters });
            Navigated?.Invoke(this, new RegionNavigationEventArgs(context));
            navigationCallback?.Invoke(new NavigationResult(context, true));
        }
    }

    public interface IViewsCollection : IEnumerable<object>
    {
        bool Contains(object value);
    }

    internal class ViewsCollection : List<object>, IViewsCollection
    {
    }

    public interface IRegion
    {
        string Name { get; set; }
        IViewsCollection Views { get; }
        IViewsCollection ActiveViews { get; }
        IRegionNavigationService NavigationService { get; set; }
        IRegionManager Add(object view);
        IRegionManager Add(object view, string viewName);
        void Remove(object view);
        void Activate(object view);
        void Deactivate(object view);
        object GetView(string viewName);
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    public class Region : IRegion
    {
        private readonly ViewsCollection views = new ViewsCollection();
        private readonly ViewsCollection activeViews = new ViewsCollection();
        private readonly Dictionary<string, object> named = new Dictionary<string, object>();

        public Region() { NavigationService = new RegionNavigationService { Region = this }; }

        public string Name { get; set; }
        public IViewsCollection Views => views;
        public IViewsCollection ActiveViews => activeViews;
        public IRegionNavigationService NavigationService { get; set; }
        public IRegionManager RegionManager { get; set; }

        public IRegionManager Add(object view) => Add(view, null);

        public IRegionManager Add(object view, string viewName)
        {
            views.Add(view);
            if (viewName != null) named[viewName] = view;
            return RegionManager;
        }

        public void Remove(object view) { views.Remove(view); activeViews.Remove(view); }
        public void Activate(object view) { if (!activeViews.Contains(view)) activeViews.Add(view); }
        public void Deactivate(object view) => activeViews.Remove(view);
        public object GetView(string viewName) => named.TryGetValue(viewName, out var v) ? v : null;
        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback) => NavigationService.RequestNavigate(target, navigationCallback);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }
        bool ContainsRegionWithName(string regionName);
        void Add(IRegion region);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
        void RequestNavigate(string regionName, Uri source);
        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);
        void RequestNavigate(string regionName, Uri target, NavigationParameters navigationParameters);
        void RequestNavigate(string regionName, string source);
        void RequestNavigate(string regionName, string target, NavigationParameters navigationParameters);
    }

    [Export(typeof(IRegionManager))]
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager));

        public static void SetRegionName(DependencyObject regionTarget, string regionName) => regionTarget.SetValue(RegionNameProperty, regionName);

        public static string GetRegionName(DependencyObject regionTarget) => (string)regionTarget.GetValue(RegionNameProperty);

        private readonly RegionCollection regions;

        public RegionManager() { regions = new RegionCollection(this); }

        /// <summary>The view types registered per region; the shell's host creates them when it builds the region.</summary>
        public Dictionary<string, List<Type>> RegisteredViews { get; } = new Dictionary<string, List<Type>>();

        public IRegionCollection Regions => regions;

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            if (!RegisteredViews.TryGetValue(regionName, out var list)) RegisteredViews[regionName] = list = new List<Type>();
            list.Add(viewType);
            return this;
        }

        public void RequestNavigate(string regionName, Uri source) => RequestNavigate(regionName, source, (Action<NavigationResult>)null);
        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback) => regions[regionName].RequestNavigate(source, navigationCallback);
        public void RequestNavigate(string regionName, Uri target, NavigationParameters navigationParameters) => regions[regionName].NavigationService.RequestNavigate(target, null, navigationParameters);
        public void RequestNavigate(string regionName, string source) => RequestNavigate(regionName, new Uri(source, UriKind.RelativeOrAbsolute));
        public void RequestNavigate(string regionName, string target, NavigationParameters navigationParameters) => RequestNavigate(regionName, new Uri(target, UriKind.RelativeOrAbsolute), navigationParameters);

        private class RegionCollection : IRegionCollection
        {
            private readonly RegionManager owner;
            private readonly Dictionary<string, IRegion> map = new Dictionary<string, IRegion>();

            public RegionCollection(RegionManager owner) { this.owner = owner; }

            public IRegion this[string regionName]
            {
                get
                {
                    lock (map)
                    {
                        if (!map.TryGetValue(regionName, out var r)) map[regionName] = r = new Region { Name = regionName, RegionManager = owner };
                        return r;
                    }
                }
            }

            public bool ContainsRegionWithName(string regionName) { lock (map) return map.ContainsKey(regionName); }
            public void Add(IRegion region) { lock (map) map[region.Name] = region; }
            public IEnumerator<IRegion> GetEnumerator() { lock (map) return map.Values.ToList().GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class RegionMemberLifetimeAttribute : Attribute
    {
        public RegionMemberLifetimeAttribute() { KeepAlive = true; }
        public bool KeepAlive { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ViewSortHintAttribute : Attribute
    {
        public ViewSortHintAttribute(string hint) { Hint = hint; }
        public string Hint { get; private set; }
    }
}
