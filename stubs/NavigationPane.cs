// Stand-in for VUI.NavigationPane, a third-party Outlook-style navigation bar that can't be had here.
// The buttons stack at the bottom of the bar; selecting one shows its RelatedControl in the upper
// part of the bar and raises the button's Click.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VUI.NavigationPane
{
    public class NavigateBarColorTable { }

    public class NavigateBar : Panel
    {
        readonly Panel content = new Panel { Dock = DockStyle.Fill };
        NavigateBarButton selected;

        public NavigateBar()
        {
            NavigateBarButtons = new List<NavigateBarButton>();
            Controls.Add(content);
        }

        public List<NavigateBarButton> NavigateBarButtons { get; private set; }
        public NavigateBarColorTable NavigateBarColorTable { get; set; }
        public bool AlwaysUseSystemColors { get; set; }
        public int CollapsibleWidth { get; set; }
        public int DisplayedButtonCount { get; set; }
        public int NavigateBarDisplayedButtonCount { get; set; }

        public NavigateBarButton SelectedButton
        {
            get { return selected; }
            set { selected = value; ShowSelected(); }
        }

        internal void ShowSelected()
        {
            content.Controls.Clear();
            foreach (NavigateBarButton b in NavigateBarButtons)
            {
                b.IsSelected = b == selected;
                b.BackColor = b.IsSelected ? Color.LightSteelBlue : SystemColors.Control;
            }
            if (selected == null || selected.RelatedControl == null) return;
            selected.RelatedControl.Dock = DockStyle.Fill;
            content.Controls.Add(selected.RelatedControl);
        }
    }

    public class NavigateBarButton : Button
    {
        Control related;

        public NavigateBarButton()
        {
            FlatStyle = FlatStyle.Flat;
            TextAlign = ContentAlignment.MiddleLeft;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public string Caption { get { return Text; } set { Text = value; } }
        public string CaptionDescription { get; set; }
        public bool IsSelected { get; set; }
        public bool IsShowCaptionDescription { get; set; }
        public bool IsShowCollapseScreenCaption { get; set; }
        public string Key { get; set; }
        public Image MouseOverImage { get; set; }
        public Image SelectedImage { get; set; }
        public string ToolTipText { get; set; }

        public Control RelatedControl
        {
            get { return related; }
            set
            {
                related = value;
                NavigateBar bar = Parent as NavigateBar;
                if (bar != null && bar.SelectedButton == this) bar.ShowSelected();
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            NavigateBar bar = Parent as NavigateBar;
            if (bar != null) bar.SelectedButton = this;
            base.OnClick(e);
        }
    }
}
