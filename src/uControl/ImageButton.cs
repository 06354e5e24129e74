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
        /// Registered once for the type; the instance fields below only point at these
        /// registrations.
        /// </summary>
        private static readonly DependencyProperty imagePropertyRegistrada = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageButton), new UIPropertyMetadata(null));
        private static readonly DependencyProperty textPropertyRegistrada = DependencyProperty.Register("Text", typeof(string), typeof(ImageButton), new UIPropertyMetadata(null));

        /// <summary>
        /// Public instance fields rather than static ones, so XAML cannot resolve them as
        /// ImageProperty or TextProperty.
        /// </summary>
        public DependencyProperty ImageProperty;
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
        
        public DependencyProperty TextProperty ;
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
            // Must run before Image or Text is used; GetValue with a null property throws.
            ImageProperty = imagePropertyRegistrada;
            TextProperty = textPropertyRegistrada;
        }
                
    }

}
