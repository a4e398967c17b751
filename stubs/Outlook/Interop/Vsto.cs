// Stand-in for the VSTO 3.0 runtime (Microsoft.Office.Tools, .Outlook, .Ribbon and Microsoft.VisualStudio.Tools.*): the add-in base class, its start-up lifecycle, task panes and the ribbon classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; private set; }
    }

    /// <summary>How the host starts an add-in: Initialize, InitializeDataBindings, FinishInitialization (Startup); OnShutdown at the end.</summary>
    public interface IEntryPoint
    {
        void Initialize(IServiceProvider hostContext);
        void InitializeDataBindings();
        void FinishInitialization();
        void OnShutdown();
    }

    /// <summary>Hands the add-in the host's objects (for Outlook: "Application").</summary>
    public interface IHostItemProvider
    {
        object GetHostObject(Type primaryType, string primaryCookie);
    }

    /// <summary>The cached-data store of a document host; an add-in caches nothing.</summary>
    public class CachedDataHost
    {
        public bool IsCacheInitialized { get { return false; } }
        public void FillCachedData(object hostItem) { }
        public void StartCaching(object hostItem, string memberName) { }
        public void StopCaching(object hostItem, string memberName) { }
        public bool IsCached(object hostItem, string memberName) { return false; }
        public bool NeedsFill(object hostItem, string memberName) { return false; }
    }
}

namespace Microsoft.VisualStudio.Tools.Office
{
    public interface IOfficeEntryPoint
    {
    }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
    }

    /// <summary>The add-in's task panes; the add-in creates none.</summary>
    public class CustomTaskPaneCollection : IDisposable
    {
        public CustomTaskPaneCollection(IHostItemProvider hostItemProvider, IServiceProvider serviceProvider, string primaryCookie, object container, string identifier) { }
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    /// <summary>
    /// Base of an Outlook add-in. The host starts it through IEntryPoint: Initialize (the add-in gets its
    /// host items, then every OfficeRibbon class of its assembly is created), InitializeDataBindings,
    /// FinishInitialization (Startup, then the ribbons' Load), and OnShutdown (Shutdown).
    /// </summary>
    public class OutlookAddIn : IEntryPoint, Microsoft.VisualStudio.Tools.Office.IOfficeEntryPoint
    {
        /// <summary>
        /// Static in this stub, so the ribbons belong to the process rather than to one add-in
        /// object, unlike VSTO, where each add-in has its own: each Initialize clears and refills
        /// the list, and RibbonReadOnlyCollection reads it with no add-in at hand.
        /// </summary>
        internal static readonly List<OfficeRibbon> Ribbons = new List<OfficeRibbon>();
        private readonly CachedDataHost dataHost = new CachedDataHost();

        protected OutlookAddIn(string primaryCookie, string identifier) { }

        protected IServiceProvider HostContext { get; private set; }
        protected IHostItemProvider ItemProvider { get; private set; }
        protected CachedDataHost DataHost { get { return dataHost; } }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected T GetHostItem<T>(Type primaryType, string primaryCookie)
        {
            return (T)ItemProvider.GetHostObject(primaryType, primaryCookie);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }

        /// <summary>Creates one object of every OfficeRibbon class in the add-in's assembly.</summary>
        protected virtual OfficeRibbon[] CreateRibbonObjects()
        {
            return GetType().Assembly.GetTypes()
                .Where(t => typeof(OfficeRibbon).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (OfficeRibbon)Activator.CreateInstance(t, true)).ToArray();
        }

        void IEntryPoint.Initialize(IServiceProvider hostContext)
        {
            HostContext = hostContext;
            ItemProvider = (IHostItemProvider)hostContext.GetService(typeof(IHostItemProvider));
            Initialize();
            lock (Ribbons)
            {
                Ribbons.Clear();
                Ribbons.AddRange(CreateRibbonObjects());
            }
        }

        void IEntryPoint.InitializeDataBindings() { InitializeDataBindings(); }

        void IEntryPoint.FinishInitialization()
        {
            FinishInitialization();
            // This stub raises Load right after Startup for every created ribbon, whereas in VSTO
            // Load follows Office's own loading of the ribbon UI.
            foreach (OfficeRibbon ribbon in Ribbons.ToList()) { ribbon.RaiseLoad(); }
        }

        void IEntryPoint.OnShutdown() { OnShutdown(); }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; private set; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public enum RibbonControlIdType { Custom, Office }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
        public string OfficeId { get; set; }
    }

    /// <summary>A ribbon customization of the add-in (one object per class, created by OutlookAddIn).</summary>
    public class OfficeRibbon : Component
    {
        private readonly List<RibbonTab> tabs = new List<RibbonTab>();

        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get { return tabs; } }

        public event EventHandler<RibbonUIEventArgs> Load;

        internal void RaiseLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }
    }

    /// <summary>The add-in's ribbon objects, as ThisRibbonCollection reads them.</summary>
    public class RibbonReadOnlyCollection : IEnumerable<OfficeRibbon>
    {
        protected RibbonReadOnlyCollection() { }

        public int Count { get { lock (Outlook.OutlookAddIn.Ribbons) { return Outlook.OutlookAddIn.Ribbons.Count; } } }
        public OfficeRibbon this[string name] { get { return this.FirstOrDefault(r => r.Name == name); } }

        protected T GetRibbon<T>() where T : OfficeRibbon
        {
            return this.OfType<T>().FirstOrDefault();
        }

        /// <summary>The ribbons shown in one Inspector or Explorer: the stand-in shows the same ribbon objects in every window.</summary>
        protected T GetRibbonContextCollection<T>(object context) where T : RibbonReadOnlyCollection
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        public IEnumerator<OfficeRibbon> GetEnumerator()
        {
            lock (Outlook.OutlookAddIn.Ribbons) { return Outlook.OutlookAddIn.Ribbons.ToList().GetEnumerator(); }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RibbonComponent
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        private readonly List<RibbonGroup> groups = new List<RibbonGroup>();
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get { return groups; } }
    }

    public class RibbonGroup : RibbonControl
    {
        private readonly List<RibbonControl> items = new List<RibbonControl>();
        public IList<RibbonControl> Items { get { return items; } }
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
        public bool ShowLabel { get; set; } = true;
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }

        public event EventHandler<RibbonControlEventArgs> Click;

        /// <summary>What a user's click does.</summary>
        public virtual void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonToggleButton : RibbonButton
    {
        public bool Checked { get; set; }

        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }
}
