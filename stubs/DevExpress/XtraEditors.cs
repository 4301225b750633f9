// Stand-in for DevExpress WinForms, written for this project: forms, panels, labels, buttons, editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using WinBorder = System.Windows.Forms.BorderStyle;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Down, Ellipsis, Close, Plus, Minus, OK, Search }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public class XtraForm : Form
    {
        public XtraForm() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// Only stored in this stub, unlike DevExpress, which draws the chosen shadow or glow
        /// around the form.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles border;
        public PanelControl() { Appearance = new AppearanceObject(this); BorderStyle = BorderStyles.Default; }
        public AppearanceObject Appearance { get; }
        public new BorderStyles BorderStyle { get => border; set { border = value; base.BorderStyle = Map(value); } }
        internal static WinBorder Map(BorderStyles b) =>
            b == BorderStyles.NoBorder ? WinBorder.None : b == BorderStyles.Style3D ? WinBorder.Fixed3D : WinBorder.FixedSingle;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(this); AutoSize = true; }
        public AppearanceObject Appearance { get; }
    }

    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl() { ForeColor = Color.Blue; Cursor = Cursors.Hand; Font = new Font(Font, FontStyle.Underline); }
    }

    public class ButtonImageOptions
    {
        readonly ButtonBase owner;
        internal ButtonImageOptions(ButtonBase owner) { this.owner = owner; }
        public Image Image { get => owner.Image; set => owner.Image = value; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new ButtonImageOptions(this); }
        public ButtonImageOptions ImageOptions { get; }
    }

    // "Properties" objects (RepositoryItem... in DevExpress).
    public class EditProperties : ISupportInitialize
    {
        /// <summary>
        /// Buttons added here are never shown in this stub, unlike DevExpress, where they appear
        /// inside the editor.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class CheckEditProperties : EditProperties
    {
        readonly Control owner;
        internal CheckEditProperties(Control owner) { this.owner = owner; }
        public string Caption { get => owner.Text; set => owner.Text = value; }
    }

    public class ComboBoxProperties : EditProperties
    {
        readonly ComboBoxEdit owner;
        TextEditStyles style;
        internal ComboBoxProperties(ComboBoxEdit owner) { this.owner = owner; }
        public ComboBox.ObjectCollection Items => owner.Items;
        public TextEditStyles TextEditStyle
        {
            get => style;
            // HideTextEditor is treated the same as DisableTextEditor here (a drop-down list),
            // unlike DevExpress, where HideTextEditor hides the text box entirely.
            set { style = value; owner.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }
        public override void EndInit() => owner.Sync();
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new CheckEditProperties(this); }
        public CheckEditProperties Properties { get; }
    }

    public class TextEdit : TextBox
    {
        public EditProperties Properties { get; } = new EditProperties();
        /// <summary>
        /// Always reads back as the Text string in this stub, so setting an int 5 gives back "5".
        /// DevExpress keeps the object that was set.
        /// </summary>
        public object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
    }

    // EditValue may be set before the items exist: it is kept and selected once a matching item is there.
    public class ComboBoxEdit : ComboBox
    {
        object pending;
        bool hasPending;
        public ComboBoxEdit() { Properties = new ComboBoxProperties(this); }
        public ComboBoxProperties Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { Sync(); return hasPending ? pending : base.SelectedIndex >= 0 ? base.SelectedItem : DropDownStyle == ComboBoxStyle.DropDownList ? null : Text; }
            set { pending = value; hasPending = true; Sync(); }
        }
        public new int SelectedIndex { get { Sync(); return base.SelectedIndex; } set { hasPending = false; base.SelectedIndex = value; } }
        public new object SelectedItem { get { Sync(); return base.SelectedItem; } set { hasPending = false; base.SelectedItem = value; } }

        internal void Sync()
        {
            if (!hasPending) return;
            int i = pending == null ? -1 : Items.IndexOf(pending);
            if (i < 0 && pending != null)
            {
                if (DropDownStyle != ComboBoxStyle.DropDownList) Text = pending.ToString();
                return;
            }
            hasPending = false;
            if (base.SelectedIndex != i) base.SelectedIndex = i;
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Sync(); }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (base.SelectedIndex >= 0) hasPending = false;
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
