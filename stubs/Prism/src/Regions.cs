// Stand-in for Prism 5: Microsoft.Practices.Prism.Regions (Prism 5 is not served), with only members Prism 5 has.
// Navigation works as Prism's: a request asks the active views (and their DataContext) to confirm
// (IConfirmNavigationRequest), tells them OnNavigatedFrom, finds the target among the region's views by type name and
// IsNavigationTarget or creates it through the service locator under the URI's name, activates it, records it in the
// journal, calls OnNavigatedTo and raises Navigated; the journal's GoBack/GoForward navigate to the entry before
// moving. Regions declared in XAML (RegionManager.RegionName) are created when the element's region manager is set
// and filled with the views registered with RegisterViewWithRegion; that part only runs in WPF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CommonServiceLocator;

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

        public void Add(string key, object value) => entries.Add(new KeyValuePair<string, object>(key, value));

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
        public NavigationContext(IRegionNavigationService navigationService, Uri uri) : this(navigationService, uri, null) { }

        /// <summary>The parameters are the URI's query and the given ones, as Prism's: none where the service has no region.</summary>
        public NavigationContext(IRegionNavigationService navigationService, Uri uri, NavigationParameters navigationParameters)
        {
            NavigationService = navigationService;
            Uri = uri;
            var s = uri?.OriginalString ?? string.Empty;
            var q = s.IndexOf('?');
            Parameters = new NavigationParameters(q >= 0 ? s.Substring(q) : null);
            if (uri == null || navigationService?.Region == null) Parameters = new NavigationParameters();
            else if (navigationParameters != null) foreach (var p in navigationParameters) Parameters.Add(p.Key, p.Value);
        }

        public IRegionNavigationService NavigationService { get; private set; }
        public Uri Uri { get; private set; }
        public NavigationParameters Parameters { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result) { Context = context; Result = result; }
        public NavigationResult(NavigationContext context, Exception error) { Context = context; Error = error; Result = false; }
        public NavigationContext Context { get; private set; }
        public bool? Result { get; private set; }
        public Exception Error { get; private set; }
    }

    public class RegionNavigationEventArgs : EventArgs
    {
        public RegionNavigationEventArgs(NavigationContext navigationContext) { NavigationContext = navigationContext; }
        public NavigationContext NavigationContext { get; private set; }
        public Uri Uri => NavigationContext?.Uri;
    }

    public class RegionNavigationFailedEventArgs : EventArgs
    {
        public RegionNavigationFailedEventArgs(NavigationContext navigationContext, Exception error) { NavigationContext = navigationContext; Error = error; }
        public NavigationContext NavigationContext { get; private set; }
        public Exception Error { get; private set; }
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

    public interface INavigateAsync
    {
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters);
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
        public override string ToString() => Uri?.ToString() ?? base.ToString();
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }
        bool CanGoForward { get; }
        IRegionNavigationJournalEntry CurrentEntry { get; }
        INavigateAsync NavigationTarget { get; set; }
        void GoBack();
        void GoForward();
        void RecordNavigation(IRegionNavigationJournalEntry entry);
        void Clear();
    }

    public class RegionNavigationJournal : IRegionNavigationJournal
    {
        private readonly Stack<IRegionNavigationJournalEntry> back = new Stack<IRegionNavigationJournalEntry>();
        private readonly Stack<IRegionNavigationJournalEntry> forward = new Stack<IRegionNavigationJournalEntry>();
        private bool navigatingInternal;

        public INavigateAsync NavigationTarget { get; set; }
        public bool CanGoBack => back.Count > 0;
        public bool CanGoForward => forward.Count > 0;
        public IRegionNavigationJournalEntry CurrentEntry { get; private set; }

        /// <summary>Navigates to the previous entry; the entries move only once that navigation succeeded.</summary>
        public void GoBack()
        {
            if (!CanGoBack) return;
            var entry = back.Peek();
            Navigate(entry, () => { if (CurrentEntry != null) forward.Push(CurrentEntry); back.Pop(); CurrentEntry = entry; });
        }

        public void GoForward()
        {
            if (!CanGoForward) return;
            var entry = forward.Peek();
            Navigate(entry, () => { if (CurrentEntry != null) back.Push(CurrentEntry); forward.Pop(); CurrentEntry = entry; });
        }

        public void RecordNavigation(IRegionNavigationJournalEntry entry)
        {
            if (navigatingInternal) return;
            if (CurrentEntry != null) back.Push(CurrentEntry);
            forward.Clear();
            CurrentEntry = entry;
        }

        public void Clear() { back.Clear(); forward.Clear(); CurrentEntry = null; }

        private void Navigate(IRegionNavigationJournalEntry entry, Action moved)
        {
            navigatingInternal = true;
            NavigationTarget.RequestNavigate(entry.Uri, r => { navigatingInternal = false; if (r.Result == true) moved(); }, entry.Parameters);
        }
    }

    public interface IRegionNavigationService : INavigateAsync
    {
        IRegion Region { get; set; }
        IRegionNavigationJournal Journal { get; }
        event EventHandler<RegionNavigationEventArgs> Navigating;
        event EventHandler<RegionNavigationEventArgs> Navigated;
        event EventHandler<RegionNavigationFailedEventArgs> NavigationFailed;
    }

    public interface IRegionNavigationContentLoader
    {
        object LoadContent(IRegion region, NavigationContext navigationContext);
    }

    /// <summary>The target: a view of the region named as the URI (before its query) that accepts it, else one created under that name.</summary>
    public class RegionNavigationContentLoader : IRegionNavigationContentLoader
    {
        private readonly IServiceLocator serviceLocator;

        public RegionNavigationContentLoader(IServiceLocator serviceLocator)
        {
            this.serviceLocator = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
        }

        public object LoadContent(IRegion region, NavigationContext navigationContext)
        {
            string contract = navigationContext.Uri.OriginalString.Split('?')[0].TrimStart('/');
            var view = region.Views.FirstOrDefault(v => (v.GetType().Name == contract || v.GetType().FullName == contract)
                && Views.Of<INavigationAware>(v).All(n => n.IsNavigationTarget(navigationContext)));
            if (view != null) return view;
            try { view = serviceLocator.GetInstance<object>(contract); }
            catch (ActivationException e) { throw new InvalidOperationException("Cannot create navigation target '" + contract + "'.", e); }
            region.Add(view);
            return view;
        }
    }

    public class RegionNavigationService : IRegionNavigationService
    {
        private readonly IRegionNavigationContentLoader contentLoader;

        public RegionNavigationService(IServiceLocator serviceLocator, IRegionNavigationContentLoader regionNavigationContentLoader, IRegionNavigationJournal journal)
        {
            if (serviceLocator == null) throw new ArgumentNullException(nameof(serviceLocator));
            contentLoader = regionNavigationContentLoader ?? throw new ArgumentNullException(nameof(regionNavigationContentLoader));
            Journal = journal ?? throw new ArgumentNullException(nameof(journal));
            Journal.NavigationTarget = this;
        }

        public IRegion Region { get; set; }
        public IRegionNavigationJournal Journal { get; private set; }
        public event EventHandler<RegionNavigationEventArgs> Navigating;
        public event EventHandler<RegionNavigationEventArgs> Navigated;
        public event EventHandler<RegionNavigationFailedEventArgs> NavigationFailed;

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback) => RequestNavigate(target, navigationCallback, null);

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
        {
            if (navigationCallback == null) throw new ArgumentNullException(nameof(navigationCallback));
            var context = new NavigationContext(this, target, navigationParameters);
            // A null Region, or an exception from a confirmation, is thrown to the caller here;
            // Prism reports it through the callback and NavigationFailed.
            var active = Region.ActiveViews.ToArray();
            // Each active view, then its DataContext, may hold the request (a confirmation) and refuse it.
            var askers = active.SelectMany(Views.Of<IConfirmNavigationRequest>).ToArray();
            Confirm(askers, 0, context, ok =>
            {
                if (!ok) { navigationCallback(new NavigationResult(context, false)); return; }
                try
                {
                    foreach (var from in active.SelectMany(Views.Of<INavigationAware>)) from.OnNavigatedFrom(context);
                    var view = contentLoader.LoadContent(Region, context);
                    Navigating?.Invoke(this, new RegionNavigationEventArgs(context));
                    Region.Activate(view);
                    Journal.RecordNavigation(new RegionNavigationJournalEntry { Uri = context.Uri, Parameters = context.Parameters });
                    foreach (var to in Views.Of<INavigationAware>(view)) to.OnNavigatedTo(context);
                    navigationCallback(new NavigationResult(context, true));
                    Navigated?.Invoke(this, new RegionNavigationEventArgs(context));
                }
                catch (Exception e)
                {
                    navigationCallback(new NavigationResult(context, e));
                    NavigationFailed?.Invoke(this, new RegionNavigationFailedEventArgs(context, e));
                }
            });
        }

        private static void Confirm(IConfirmNavigationRequest[] askers, int i, NavigationContext context, Action<bool> done)
        {
            if (i == askers.Length) { done(true); return; }
            askers[i].ConfirmNavigationRequest(context, ok => { if (ok) Confirm(askers, i + 1, context, done); else done(false); });
        }
    }

    /// <summary>A view and, where it is a FrameworkElement, its DataContext (as Prism asks both).</summary>
    internal static class Views
    {
        internal static IEnumerable<T> Of<T>(object view) where T : class
        {
            if (view is T t) yield return t;
            if (view is DependencyObject && DataContext(view) is T vm) yield return vm;
        }

        // Kept apart: FrameworkElement is WPF's, which loads only where WPF runs (views are DependencyObjects there).
        private static object DataContext(object view) => (view as FrameworkElement)?.DataContext;

        internal static bool KeepAlive(object view) =>
            new[] { view, view is DependencyObject ? DataContext(view) : null }.Where(o => o != null)
                .Select(o => (RegionMemberLifetimeAttribute)Attribute.GetCustomAttribute(o.GetType(), typeof(RegionMemberLifetimeAttribute)))
                .All(a => a == null || a.KeepAlive);

        internal static string SortHint(object view) =>
            ((ViewSortHintAttribute)Attribute.GetCustomAttribute(view.GetType(), typeof(ViewSortHintAttribute)))?.Hint;
    }

    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    internal class ViewList : ObservableCollection<object>, IViewsCollection
    {
    }

    public interface IRegion : INavigateAsync
    {
        string Name { get; set; }
        IViewsCollection Views { get; }
        IViewsCollection ActiveViews { get; }
        object Context { get; set; }
        IRegionManager RegionManager { get; set; }
        IRegionNavigationService NavigationService { get; set; }
        IRegionManager Add(object view);
        IRegionManager Add(object view, string viewName);
        IRegionManager Add(object view, string viewName, bool createRegionManagerScope);
        void Remove(object view);
        void Activate(object view);
        void Deactivate(object view);
        object GetView(string viewName);
    }

    /// <summary>A region whose views are kept in their ViewSortHint order (Prism's DefaultSortComparison).</summary>
    public class Region : IRegion
    {
        private readonly ViewList views = new ViewList();
        private readonly ViewList activeViews = new ViewList();
        private readonly Dictionary<string, object> named = new Dictionary<string, object>();
        private IRegionNavigationService navigationService;

        /// <summary>
        /// The name can be changed again and set to null or empty here; Prism's Region throws on
        /// renaming a named region and on an empty name.
        /// </summary>
        public string Name { get; set; }
        public object Context { get; set; }
        public IViewsCollection Views => views;
        public IViewsCollection ActiveViews => activeViews;
        public IRegionManager RegionManager { get; set; }

        public IRegionNavigationService NavigationService
        {
            get
            {
                if (navigationService == null)
                {
                    navigationService = ServiceLocator.Current.GetInstance<IRegionNavigationService>();
                    navigationService.Region = this;
                }
                return navigationService;
            }
            set { navigationService = value; }
        }

        public IRegionManager Add(object view) => Add(view, null, false);

        public IRegionManager Add(object view, string viewName) => Add(view, viewName, false);

        public IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            if (views.Contains(view)) throw new InvalidOperationException("View already exists in region.");
            if (viewName != null)
            {
                if (named.ContainsKey(viewName)) throw new InvalidOperationException("View with name '" + viewName + "' already exists in the region.");
                named[viewName] = view;
            }
            int i = 0;
            while (i < views.Count && DefaultSortComparison(views[i], view) <= 0) i++;
            views.Insert(i, view);
            var manager = createRegionManagerScope ? RegionManager?.CreateRegionManager() : RegionManager;
            if (view is DependencyObject d && manager != null) Regions.RegionManager.SetRegionManager(d, manager);
            return manager;
        }

        public void Remove(object view)
        {
            if (!views.Contains(view)) throw new ArgumentException("The region does not contain the specified view.");
            // The view keeps its RegionManager attached property here; Prism clears it on removal
            // when it is this region's manager.
            activeViews.Remove(view);
            views.Remove(view);
            foreach (var n in named.Where(p => p.Value == view).Select(p => p.Key).ToList()) named.Remove(n);
        }

        public virtual void Activate(object view)
        {
            if (!views.Contains(view)) throw new ArgumentException("The region does not contain the specified view.");
            if (!activeViews.Contains(view)) activeViews.Add(view);
        }

        /// <summary>A deactivated view whose RegionMemberLifetime says KeepAlive = false leaves the region (Prism's RegionMemberLifetimeBehavior).</summary>
        public virtual void Deactivate(object view)
        {
            // A view that is not in the region is ignored here; Prism's Deactivate throws
            // ArgumentException for it.
            activeViews.Remove(view);
            if (views.Contains(view) && !Regions.Views.KeepAlive(view)) Remove(view);
        }

        public object GetView(string viewName) => named.TryGetValue(viewName, out var v) ? v : null;

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback) => RequestNavigate(target, navigationCallback, null);

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters) =>
            NavigationService.RequestNavigate(target, navigationCallback, navigationParameters);

        public static int DefaultSortComparison(object x, object y) =>
            string.CompareOrdinal(Regions.Views.SortHint(x) ?? "\uffff", Regions.Views.SortHint(y) ?? "\uffff");
    }

    /// <summary>A region with one active view at a time (ContentControl and Selector hosts).</summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            var current = ActiveViews.FirstOrDefault();
            if (current != null && current != view) Deactivate(current);
            base.Activate(view);
        }
    }

    public interface IRegionCollection : IEnumerable<IRegion>, INotifyCollectionChanged
    {
        IRegion this[string regionName] { get; }
        void Add(IRegion region);
        bool Remove(string regionName);
        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
        IRegionManager CreateRegionManager();
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, (d, e) => CreateRegion(d)));

        public static readonly DependencyProperty RegionManagerProperty =
            DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        private static readonly List<WeakReference> pending = new List<WeakReference>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName) => regionTarget.SetValue(RegionNameProperty, regionName);
        public static string GetRegionName(DependencyObject regionTarget) => (string)regionTarget.GetValue(RegionNameProperty);
        public static void SetRegionManager(DependencyObject target, IRegionManager value) => target.SetValue(RegionManagerProperty, value);
        public static IRegionManager GetRegionManager(DependencyObject target) => (IRegionManager)target.GetValue(RegionManagerProperty);

        /// <summary>Creates the regions declared in XAML whose element (or an element above it) has a region manager by now.</summary>
        public static void UpdateRegions()
        {
            foreach (var d in pending.Select(w => w.Target).OfType<DependencyObject>().ToList()) CreateRegion(d);
        }

        // Prism's region adapters and behaviours in short: a ContentControl shows the region's one active view, a
        // Selector or ItemsControl its views (a Selector's selection is the active view); the region is added to the
        // region manager found up the logical tree and filled with the views registered for its name, then and later.
        private static void CreateRegion(DependencyObject element)
        {
            string name = GetRegionName(element);
            if (name == null) return;
            IRegionManager manager = null;
            for (var d = element; d != null && manager == null; d = LogicalTreeHelper.GetParent(d)) manager = GetRegionManager(d);
            if (manager == null) { if (!pending.Any(w => w.Target == element)) pending.Add(new WeakReference(element)); return; }
            pending.RemoveAll(w => w.Target == element);
            if (manager.Regions.ContainsRegionWithName(name)) return;
            // Any element that is not a ContentControl gets a plain Region here, whose views are
            // active only once activated. Prism gives a non-Selector ItemsControl an
            // AllActiveRegion, where every view is active, and throws for an element with no
            // region adapter.
            IRegion region = element is ContentControl ? new SingleActiveRegion() : new Region();
            region.Name = name;
            // Content already present is overwritten here; Prism's ContentControl adapter throws
            // if Content is set or bound.
            if (element is ContentControl content)
                region.ActiveViews.CollectionChanged += (s, e) => content.Content = region.ActiveViews.FirstOrDefault();
            else if (element is ItemsControl items)
            {
                // An ItemsSource already set is replaced here; Prism's ItemsControl adapter throws
                // for it and moves existing Items into the region.
                items.ItemsSource = region.Views;
                if (items is Selector selector)
                    selector.SelectionChanged += (s, e) =>
                    {
                        foreach (var v in e.RemovedItems) if (region.ActiveViews.Contains(v)) region.Deactivate(v);
                        foreach (var v in e.AddedItems) if (region.Views.Contains(v)) region.Activate(v);
                    };
            }
            manager.Regions.Add(region);
            var registry = ServiceLocator.Current.GetInstance<IRegionViewRegistry>();
            foreach (var view in registry.GetContents(name)) region.Add(view);
            registry.ContentRegistered += (s, e) => { if (e.RegionName == name) region.Add(e.GetView()); };
        }

        private readonly RegionCollection regions;

        public RegionManager() { regions = new RegionCollection(this); }

        public IRegionCollection Regions => regions;

        public IRegionManager CreateRegionManager() => new RegionManager();

        private class RegionCollection : IRegionCollection
        {
            private readonly RegionManager owner;
            private readonly List<IRegion> list = new List<IRegion>();

            public RegionCollection(RegionManager owner) { this.owner = owner; }

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public IRegion this[string regionName] =>
                list.FirstOrDefault(r => r.Name == regionName) ?? throw new KeyNotFoundException("The region manager does not contain the " + regionName + " region.");

            public void Add(IRegion region)
            {
                if (region.Name == null) throw new InvalidOperationException("The region name cannot be null or empty.");
                if (ContainsRegionWithName(region.Name)) throw new ArgumentException("Region with the given name is already registered: " + region.Name);
                list.Add(region);
                region.RegionManager = owner;
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, region, list.Count - 1));
            }

            public bool Remove(string regionName)
            {
                var region = list.FirstOrDefault(r => r.Name == regionName);
                if (region == null) return false;
                list.Remove(region);
                region.RegionManager = null;
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, region));
                return true;
            }

            public bool ContainsRegionWithName(string regionName) => list.Any(r => r.Name == regionName);
            public IEnumerator<IRegion> GetEnumerator() => list.ToList().GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    public static class RegionManagerExtensions
    {
        public static IRegionManager AddToRegion(this IRegionManager regionManager, string regionName, object view)
        {
            if (!regionManager.Regions.ContainsRegionWithName(regionName)) throw new ArgumentException("The region manager does not contain the " + regionName + " region.");
            return regionManager.Regions[regionName].Add(view);
        }

        /// <summary>The view type is created through the service locator when the region is shown (view discovery).</summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            ServiceLocator.Current.GetInstance<IRegionViewRegistry>().RegisterViewWithRegion(regionName, viewType);
            return regionManager;
        }

        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
        {
            ServiceLocator.Current.GetInstance<IRegionViewRegistry>().RegisterViewWithRegion(regionName, getContentDelegate);
            return regionManager;
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            if (navigationCallback == null) throw new ArgumentNullException(nameof(navigationCallback));
            if (regionManager.Regions.ContainsRegionWithName(regionName)) regionManager.Regions[regionName].RequestNavigate(source, navigationCallback);
            else navigationCallback(new NavigationResult(new NavigationContext(null, source), false));
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source) => RequestNavigate(regionManager, regionName, source, r => { });

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source, Action<NavigationResult> navigationCallback) =>
            RequestNavigate(regionManager, regionName, new Uri(source, UriKind.RelativeOrAbsolute), navigationCallback);

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source) => RequestNavigate(regionManager, regionName, source, r => { });

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
        {
            if (regionManager.Regions.ContainsRegionWithName(regionName)) regionManager.Regions[regionName].RequestNavigate(target, navigationCallback, navigationParameters);
            else navigationCallback?.Invoke(new NavigationResult(new NavigationContext(null, target), false));
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri target, NavigationParameters navigationParameters) =>
            RequestNavigate(regionManager, regionName, target, r => { }, navigationParameters);

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string target, NavigationParameters navigationParameters) =>
            RequestNavigate(regionManager, regionName, new Uri(target, UriKind.RelativeOrAbsolute), r => { }, navigationParameters);
    }

    public class ViewRegisteredEventArgs : EventArgs
    {
        public ViewRegisteredEventArgs(string regionName, Func<object> getViewDelegate) { RegionName = regionName; GetView = getViewDelegate; }
        public string RegionName { get; private set; }
        public Func<object> GetView { get; private set; }
    }

    public interface IRegionViewRegistry
    {
        event EventHandler<ViewRegisteredEventArgs> ContentRegistered;
        IEnumerable<object> GetContents(string regionName);
        void RegisterViewWithRegion(string regionName, Type viewType);
        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }

    public class RegionViewRegistry : IRegionViewRegistry
    {
        private readonly IServiceLocator locator;
        private readonly List<KeyValuePair<string, Func<object>>> registered = new List<KeyValuePair<string, Func<object>>>();

        public RegionViewRegistry(IServiceLocator locator) { this.locator = locator; }

        /// <summary>
        /// Handlers are held strongly here; Prism's registry keeps ContentRegistered handlers as
        /// weak references.
        /// </summary>
        public event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        public IEnumerable<object> GetContents(string regionName) =>
            registered.Where(r => r.Key == regionName).Select(r => r.Value()).ToList();

        public void RegisterViewWithRegion(string regionName, Type viewType) => RegisterViewWithRegion(regionName, () => CreateInstance(viewType));

        public void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            registered.Add(new KeyValuePair<string, Func<object>>(regionName, getContentDelegate));
            ContentRegistered?.Invoke(this, new ViewRegisteredEventArgs(regionName, getContentDelegate));
        }

        protected virtual object CreateInstance(Type type) => locator.GetInstance(type);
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
