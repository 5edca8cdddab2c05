// Stand-in for ComponentFactory.Krypton.Toolkit, a third-party control library that can't be had here.
// Each control derives from the WinForms control that does the work; Values.Text and Values.Heading
// reach the control's text, and the palette and style settings the designers make are plain properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    [Flags]
    public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = 15 }
    public enum LabelStyle { NormalControl, BoldControl, ControlInternal, GroupBoxCaption }
    public enum KryptonLinkBehavior { AlwaysUnderline, HoverUnderline, NeverUnderline }
    public enum PaletteBackStyle { GridBackgroundSheet, PanelAlternate, SheetCustom }
    public enum GridStyle { List, Sheet }
    public enum DataGridViewStyle { List, Sheet }
    public enum PaletteMode { Global, ProfessionalOffice2003 }
    public enum ButtonStyle { Standalone, Cluster }

    /// <summary>The palette settings a designer makes: colours, borders and the nested parts of a state.</summary>
    public class PaletteState
    {
        /// <summary>
        /// Every value set on a PaletteState, like the ButtonStyle, PaletteMode and back-style
        /// properties of the controls below, is only stored. Nothing in this stub paints with it,
        /// whereas Krypton draws backgrounds, borders and grid cells from these settings, so forms
        /// look like plain WinForms here.
        /// </summary>
        PaletteState back, border, background, dataCell, headerColumn, headerRow;
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
        public PaletteBackStyle BackStyle { get; set; }
        public PaletteState Back { get { return back ?? (back = new PaletteState()); } }
        public PaletteState Border { get { return border ?? (border = new PaletteState()); } }
        public PaletteState Background { get { return background ?? (background = new PaletteState()); } }
        public PaletteState DataCell { get { return dataCell ?? (dataCell = new PaletteState()); } }
        public PaletteState HeaderColumn { get { return headerColumn ?? (headerColumn = new PaletteState()); } }
        public PaletteState HeaderRow { get { return headerRow ?? (headerRow = new PaletteState()); } }
    }

    /// <summary>The content values of a control; both texts are the control's own Text.</summary>
    public class Values
    {
        readonly Control owner;
        public Values(Control owner) { this.owner = owner; }
        public string Text { get { return owner.Text; } set { owner.Text = value; } }
        public string Heading { get { return owner.Text; } set { owner.Text = value; } }
    }

    public class GridStyles
    {
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
        public GridStyle StyleColumn { get; set; }
        public GridStyle StyleDataCells { get; set; }
        public GridStyle StyleRow { get; set; }
    }

    public class KryptonButton : Button
    {
        public KryptonButton() { Values = new Values(this); StateCommon = new PaletteState(); }
        public Values Values { get; private set; }
        public PaletteState StateCommon { get; private set; }
        public ButtonStyle ButtonStyle { get; set; }
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { AutoSize = true; Values = new Values(this); StateCommon = new PaletteState(); }
        public Values Values { get; private set; }
        public PaletteState StateCommon { get; private set; }
        public LabelStyle LabelStyle { get; set; }
    }

    public class KryptonLinkLabel : KryptonLabel
    {
        public KryptonLinkLabel() { ForeColor = Color.Blue; Cursor = Cursors.Hand; }
        public KryptonLinkBehavior LinkBehavior { get; set; }
        /// <summary>Raised when the label is clicked, with a plain EventHandler as the designers wire it.</summary>
        public event EventHandler LinkClicked;
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (LinkClicked != null) LinkClicked(this, e);
        }
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox() { StateCommon = new PaletteState(); }
        public PaletteState StateCommon { get; private set; }
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonComboBox() { StateCommon = new PaletteState(); }
        public PaletteState StateCommon { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox() { AutoSize = true; Values = new Values(this); }
        public Values Values { get; private set; }
        public LabelStyle LabelStyle { get; set; }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel() { StateCommon = new PaletteState(); }
        public PaletteState StateCommon { get; private set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteBackStyle PanelBackStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group box whose children go into its Panel.</summary>
    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Values = new Values(this); StateCommon = new PaletteState();
            Panel = new Panel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
        }
        public Panel Panel { get; private set; }
        public Values Values { get; private set; }
        public PaletteState StateCommon { get; private set; }
        public LabelStyle CaptionStyle { get; set; }
        public PaletteBackStyle GroupBackStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonDataGridView : DataGridView
    {
        public KryptonDataGridView() { StateCommon = new PaletteState(); GridStyles = new GridStyles(); }
        public PaletteState StateCommon { get; private set; }
        public GridStyles GridStyles { get; private set; }
        /// <summary>
        /// HideOuterBorders and GridStyles are kept but change nothing in this stub; in Krypton
        /// they set the grid's outer border and the look of its columns, rows and cells.
        /// </summary>
        public bool HideOuterBorders { get; set; }
    }
}
