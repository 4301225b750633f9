// Stand-in for DevExpress WinForms, written for this project: utilities, look-and-feel, spell checker.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    // A collection that tells its owner about added items.
    public class OwnedCollection<T> : Collection<T>
    {
        internal Action<T> Added;
        public void AddRange(T[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Added?.Invoke(item); }
    }

    public class AppearanceOptions
    {
        readonly AppearanceObject owner;
        bool useBack, useFore, useFont, useLink;
        internal AppearanceOptions(AppearanceObject owner) { this.owner = owner; }
        public bool UseBackColor { get => useBack; set { useBack = value; owner.Apply(); } }
        public bool UseForeColor { get => useFore; set { useFore = value; owner.Apply(); } }
        public bool UseFont { get => useFont; set { useFont = value; owner.Apply(); } }
        public bool UseLinkColor { get => useLink; set { useLink = value; owner.Apply(); } }
    }

    // Copies the values whose Options.UseXxx is set onto the owning control.
    public class AppearanceObject
    {
        readonly Control owner;
        Color back, fore, link;
        Font font;
        public AppearanceObject(Control owner) { this.owner = owner; Options = new AppearanceOptions(this); }
        public AppearanceOptions Options { get; }
        public Color BackColor { get => back; set { back = value; Apply(); } }
        public Color ForeColor { get => fore; set { fore = value; Apply(); } }
        public Color LinkColor { get => link; set { link = value; Apply(); } }
        public Font Font { get => font; set { font = value; Apply(); } }

        internal void Apply()
        {
            if (owner == null) return;
            try
            {
                if (Options.UseBackColor) owner.BackColor = back;
                if (Options.UseForeColor) owner.ForeColor = fore;
                if (Options.UseLinkColor) owner.ForeColor = link;
                if (Options.UseFont && font != null) owner.Font = font;
            }
            catch (ArgumentException) { } // e.g. Transparent on a Form
        }
    }

    public class ToolTipControllerSettings
    {
        public int AutoPopDelay { get; set; }
        public DefaultBoolean CloseOnClick { get; set; }
        public int InitialDelay { get; set; }
        public int ReshowDelay { get; set; }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container?.Add(this); }
        public ToolTipControllerSettings DefaultController { get; } = new ToolTipControllerSettings();
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where it sets whether that control's
        /// tooltips format HTML.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
    }
}

namespace DevExpress.Utils.Controls
{
    public enum ExpandButtonMode { Normal, Inverted }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        /// <summary>
        /// SkinName is only stored here, unlike DevExpress, where a default look-and-feel applies
        /// its skin to the program's controls.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.XtraBars
{
    internal class Placeholder { } // the project only imports this namespace
}

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    /// <summary>
    /// Only stores its settings and never checks any text, unlike the DevExpress spell checker,
    /// which marks misspelled words, for example as the user types in AsYouType mode.
    /// </summary>
    public class SpellChecker : Component
    {
        public SpellChecker() { }
        public SpellChecker(IContainer container) { container?.Add(this); }
        public CultureInfo Culture { get; set; }
        public Control ParentContainer { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
    }

    public class SharedDictionaryStorage : Component
    {
        public SharedDictionaryStorage() { }
        public SharedDictionaryStorage(IContainer container) { container?.Add(this); }
    }
}
