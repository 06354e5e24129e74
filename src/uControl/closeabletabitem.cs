/*
 * A tab item whose header is a DockPanel holding the given element plus a TabCloseButton. Clicking
 * that button removes the tab from its parent ItemsControl's Items.
 */
using System.Windows.Controls;
using System.Windows;

namespace ERP.uControl
{
    public class CloseableTabItem: TabItem
    {

        public void SetHeader(UIElement header)
        {
            var panel = new DockPanel();            
            panel.Children.Add(header);
            var closeTabButton = new TabCloseButton();
            closeTabButton.Click += (sender, e) =>
            {
                var parent = this.Parent as ItemsControl;
                parent.Items.Remove(this);
            };
            panel.Children.Add(closeTabButton);
            this.Header = panel;
        }
    }
}
