/*
 * A user control whose OnClick handler re-raises a routed click as its own Click event, passing on
 * the same sender and arguments; nothing happens when there are no subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ERP.uControl
{
    public partial class TabCloseButton : UserControl
    {
        public event EventHandler Click;

        public TabCloseButton()
        {
            InitializeComponent();            
        }


        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(sender, e);
            }
        }        
    }
}
