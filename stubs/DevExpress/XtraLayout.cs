// Stand-in for DevExpress WinForms, written for this project: places controls at their layout items' bounds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Places controls by walking the Root group in OnLayout and setting each LayoutControlItem's
    /// Control.Bounds from its stored Location and Size, less Padding, instead of computing a
    /// layout as DevExpress does.
    /// </summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    public enum SizeConstraintsType { Default, Custom, SupportHorzAlignment }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        public Padding Padding { get; set; } = new Padding(2, 2, 2, 2);
        /// <summary>
        /// TextVisible and TextSize are never read: this stub draws no item captions, while
        /// DevExpress shows a text label beside the item's control.
        /// </summary>
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are stored but never applied by Place;
        /// DevExpress enforces them.
        /// </summary>
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class SimpleSeparator : BaseLayoutItem { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public Padding Spacing { get; set; }
    }

    public class CustomizationFormOptions
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    // Items keep their design bounds (nested items relative to their group), except that an item reaching
    // its group's right/bottom edge grows with the group, or moves with it if it starts in the far half.
    public class LayoutControl : Panel, ISupportInitialize
    {
        const int Tolerance = 8;
        bool initializing;
        LayoutControlGroup root;
        public LayoutControlGroup Root { get => root; set { root = value; PerformLayout(); } }
        public bool AllowCustomization { get; set; } = true;
        public CustomizationFormOptions OptionsCustomizationForm { get; } = new CustomizationFormOptions();
        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (!initializing && root != null) Place(root, root.Size.IsEmpty ? ClientSize : root.Size, ClientRectangle);
        }

        static void Place(LayoutControlGroup g, Size design, Rectangle actual)
        {
            foreach (var item in g.Items)
            {
                int x = item.Location.X, y = item.Location.Y, w = item.Size.Width, h = item.Size.Height;
                Stretch(ref x, ref w, design.Width, actual.Width - design.Width);
                Stretch(ref y, ref h, design.Height, actual.Height - design.Height);
                var r = new Rectangle(actual.X + x, actual.Y + y, Math.Max(0, w), Math.Max(0, h));
                var p = item.Padding;
                if (item is LayoutControlGroup sub) Place(sub, item.Size, r);
                else if (item is LayoutControlItem ci && ci.Control != null)
                    ci.Control.Bounds = new Rectangle(r.X + p.Left, r.Y + p.Top,
                        Math.Max(0, r.Width - p.Left - p.Right), Math.Max(0, r.Height - p.Top - p.Bottom));
            }
        }

        static void Stretch(ref int pos, ref int len, int designLen, int delta)
        {
            if (pos + len < designLen - Tolerance) return;
            if (pos < designLen / 2) len += delta; else pos += delta;
        }
    }
}
