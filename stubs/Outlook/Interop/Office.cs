// Stand-in for Office's shared library (Microsoft.Office.Core): the Outlook 2007 command bars of the Explorer window, as far as the add-in's EvritraExplorerCommandBar uses them, and the ribbon control size.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>The command bars of the Explorer window, found by name or 1-based index.</summary>
    public class CommandBars : IEnumerable
    {
        /// <summary>
        /// The collection starts empty, while Outlook's Explorer already holds its built-in bars
        /// such as the Standard toolbar and the menu bar.
        /// </summary>
        private readonly List<CommandBar> bars = new List<CommandBar>();

        public int Count { get { return bars.Count; } }

        public CommandBar this[object Index]
        {
            get { return Index is string ? bars.FirstOrDefault(b => b.Name == (string)Index) : bars[(int)Index - 1]; }
        }

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            var bar = new CommandBar(this) { Name = Name as string ?? "", Position = Position is MsoBarPosition ? (MsoBarPosition)Position : MsoBarPosition.msoBarTop };
            bars.Add(bar);
            return bar;
        }

        internal void Remove(CommandBar bar) { bars.Remove(bar); }

        public IEnumerator GetEnumerator() { return bars.ToList().GetEnumerator(); }
    }

    public class CommandBar
    {
        private readonly CommandBars owner;
        internal CommandBar(CommandBars owner) { this.owner = owner; Controls = new CommandBarControls(); }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; } = true;
        public MsoBarPosition Position { get; set; }
        public CommandBarControls Controls { get; private set; }
        public void Delete() { owner.Remove(this); }
    }

    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        public int Count { get { return controls.Count; } }

        public CommandBarControl this[object Index]
        {
            get { return Index is string ? controls.FirstOrDefault(c => c.Caption == (string)Index) : controls[(int)Index - 1]; }
        }

        /// <summary>Adds a button (every control type is a button here).</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            var control = new CommandBarButton(this);
            // Id and Parameter are ignored, so no built-in control is copied, as Office does when
            // a built-in Id is passed.
            if (Before is int) { controls.Insert((int)Before - 1, control); } else { controls.Add(control); }
            return control;
        }

        internal void Remove(CommandBarControl control) { controls.Remove(control); }

        public IEnumerator GetEnumerator() { return controls.ToList().GetEnumerator(); }
    }

    public class CommandBarControl
    {
        private readonly CommandBarControls owner;
        internal CommandBarControl(CommandBarControls owner) { this.owner = owner; }

        public string Caption { get; set; }
        public string Tag { get; set; }
        public string TooltipText { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }

        /// <summary>What a click does: runs the control's action (for a button, its Click handlers).</summary>
        public virtual void Execute() { }

        public void Delete(object Temporary) { owner.Remove(this); }
    }

    public class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton(CommandBarControls owner) : base(owner) { }

        public MsoButtonStyle Style { get; set; }
        public int FaceId { get; set; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public override void Execute()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }
}
