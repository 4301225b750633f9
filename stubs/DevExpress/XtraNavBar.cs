// Stand-in for DevExpress WinForms, written for this project: an Outlook-style navigation pane.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>
    /// Builds a navigation pane from plain WinForms controls: each group gets a flat Button header,
    /// and the active group's item links get LinkLabels in one shared FlowLayoutPanel.
    /// NavBarControl.Rebuild runs on caption, visibility, container and collection changes and
    /// refreshes these controls, then OnLayout stacks the headers around the active group's
    /// content. The registrator only keeps the skin name.
    /// </summary>
    public class StandardSkinNavigationPaneViewInfoRegistrator
    {
        public StandardSkinNavigationPaneViewInfoRegistrator(string skinName) { SkinName = skinName; }
        public string SkinName { get; }
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }
    public enum NavPaneState { Expanded, Collapsed }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
        public Size PopupFormSize { get; set; }
        public ExpandButtonMode ExpandButtonMode { get; set; }
        /// <summary>
        /// None of these options is read: unlike the DevExpress navigation pane, this one never
        /// collapses and never changes width.
        /// </summary>
        public NavPaneState NavPaneState { get; set; }
    }

    public class NavBarGroupControlContainer : Panel { }

    public class NavBarItemLink
    {
        internal LinkLabel Label;
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }

    public class NavBarItemLinkCollection : OwnedCollection<NavBarItemLink>
    {
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); Add(l); return l; }
    }

    public class NavBarItem : Component
    {
        string caption;
        bool visible = true;
        internal NavBarControl Owner;
        public string Caption { get => caption; set { caption = value; Owner?.Rebuild(); } }
        public string Name { get; set; }
        public bool Visible { get => visible; set { visible = value; Owner?.Rebuild(); } }
        /// <summary>
        /// Item and group images are stored but never drawn in this stub; DevExpress shows them
        /// beside item captions and on group headers.
        /// </summary>
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public int LargeImageIndex { get; set; }
        public event NavBarLinkEventHandler LinkClicked;
        public void PerformClick() => RaiseLinkClicked(new NavBarItemLink(this));
        internal void RaiseLinkClicked(NavBarItemLink link) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
    }

    public class NavBarGroup : Component
    {
        string caption;
        bool visible = true, expanded;
        NavBarGroupControlContainer container;
        internal NavBarControl Owner;
        internal Button Header;
        public NavBarGroup() { ItemLinks.Added = l => Owner?.Rebuild(); }
        public string Caption { get => caption; set { caption = value; Owner?.Rebuild(); } }
        public string Name { get; set; }
        public bool Visible { get => visible; set { visible = value; Owner?.Rebuild(); } }
        public bool Expanded { get => expanded; set { if (expanded != value) { expanded = value; ItemChanged?.Invoke(this, EventArgs.Empty); } } }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get => container; set { container = value; Owner?.Rebuild(); } }
        public int GroupClientHeight { get; set; }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public int LargeImageIndex { get; set; }
        public Size SmallImageSize { get; set; }
        public NavBarItemLinkCollection ItemLinks { get; } = new NavBarItemLinkCollection();
        public event EventHandler ItemChanged;
    }

    // Headers of the visible groups up to the active one at the top, the rest at the bottom,
    // and the active group's content (its ControlContainer, or its item links) in between.
    public class NavBarControl : Panel, ISupportInitialize
    {
        const int HeaderHeight = 30;
        readonly FlowLayoutPanel links = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        NavBarGroup active;
        BorderStyles border;
        bool initializing;

        public NavBarControl()
        {
            Controls.Add(links);
            Groups.Added = g => { g.Owner = this; Rebuild(); };
            Items.Added = i => { i.Owner = this; Rebuild(); };
        }

        public OwnedCollection<NavBarGroup> Groups { get; } = new OwnedCollection<NavBarGroup>();
        public OwnedCollection<NavBarItem> Items { get; } = new OwnedCollection<NavBarItem>();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        /// <summary>
        /// Ignored here: every visible group gets a full header, while DevExpress limits the
        /// headers shown in the pane to this count.
        /// </summary>
        public int NavigationPaneMaxVisibleGroups { get; set; } = -1;
        public string PaintStyleName { get; set; }
        public object View { get; set; }
        public new BorderStyles BorderStyle { get => border; set { border = value; base.BorderStyle = PanelControl.Map(value); } }
        public event NavBarGroupEventHandler ActiveGroupChanged;

        public NavBarGroup ActiveGroup
        {
            get => active;
            set
            {
                if (value == active) return;
                var old = active;
                active = value;
                if (old != null) old.Expanded = false;
                if (value != null) value.Expanded = true;
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
                Rebuild();
            }
        }

        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; Rebuild(); }

        internal void Rebuild()
        {
            if (initializing) return;
            SuspendLayout();
            foreach (var g in Groups)
            {
                if (g.Header == null)
                {
                    g.Header = new Button { FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, TabStop = false,
                        BackColor = Color.FromArgb(225, 228, 234), Font = new Font(Font, FontStyle.Bold) };
                    g.Header.Click += (s, e) => ActiveGroup = g;
                    Controls.Add(g.Header);
                }
                g.Header.Text = g.Caption;
                g.Header.Visible = g.Visible;
            }
            bool showsContainer = active?.GroupStyle == NavBarGroupStyle.ControlContainer;
            foreach (var c in Controls.OfType<NavBarGroupControlContainer>()) c.Visible = showsContainer && c == active.ControlContainer;
            links.Visible = active != null && !showsContainer;
            var shown = active != null && !showsContainer ? active.ItemLinks.ToArray() : new NavBarItemLink[0];
            foreach (var l in shown)
            {
                l.Item.Owner = this;
                if (l.Label == null)
                {
                    l.Label = new LinkLabel { AutoSize = true, Margin = new Padding(12, 6, 3, 3) };
                    l.Label.LinkClicked += (s, e) => l.Item.RaiseLinkClicked(l);
                }
                l.Label.Text = l.Item.Caption;
                l.Label.Visible = l.Item.Visible;
            }
            if (!links.Controls.Cast<Control>().SequenceEqual(shown.Select(l => l.Label)))
            {
                links.Controls.Clear();
                foreach (var l in shown) links.Controls.Add(l.Label);
            }
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var r = DisplayRectangle;
            var heads = Groups.Where(g => g.Visible && g.Header != null).ToList();
            int activeIndex = heads.IndexOf(active), top = r.Top, bottom = r.Bottom;
            for (int i = 0; i < heads.Count && (activeIndex < 0 || i <= activeIndex); i++, top += HeaderHeight)
                heads[i].Header.Bounds = new Rectangle(r.Left, top, r.Width, HeaderHeight);
            for (int i = heads.Count - 1; activeIndex >= 0 && i > activeIndex; i--)
                heads[i].Header.Bounds = new Rectangle(r.Left, bottom -= HeaderHeight, r.Width, HeaderHeight);
            links.Bounds = new Rectangle(r.Left, top, r.Width, Math.Max(0, bottom - top));
            if (active?.ControlContainer?.Parent == this) active.ControlContainer.Bounds = links.Bounds;
        }
    }
}
