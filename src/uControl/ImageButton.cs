using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ERP.uControl
{
    /// <summary>
    /// This is a RadioButton with a nice icon next to it.
    /// </summary>
    public class ImageButton : RadioButton
    {
        /// <summary>
        /// Registered once for the type, as public static readonly fields, so that XAML resolves
        /// them as ImageProperty and TextProperty.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageButton), new UIPropertyMetadata(null));
        [Description("The image displayed by the button")]
        [Category("Common Properties")]
        public ImageSource Image
        {
            get
            {
                return (ImageSource)GetValue(ImageProperty);
            }
            set
            {                
                SetValue(ImageProperty, value);
            }
        }
        
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ImageButton), new UIPropertyMetadata(null));
        [Description("The text displayed by the button.")]
        [Category("Common Properties")]
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        static ImageButton()
        {
            // Takes its look from the default style keyed to ImageButton, not from the RadioButton
            // style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        /// <summary>
        /// Instantiate a new instance of a ImageButton.
        /// </summary>
        public ImageButton()
        {
        }
                
    }

}
