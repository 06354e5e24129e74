/*
 * Lets WPF controls show an image held as a System.Drawing.Image. The image is turned into bytes
 * by xComun.imageToByteArray, wrapped in a MemoryStream and decoded as a BitmapImage that binding
 * can display.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using xCore;

namespace ERP.Clase
{
    public class cBinaryImageConverter : IValueConverter
    {
        #region IValueConverter Members

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a System.Drawing.Image, including null, yields null, so the
            // bound target shows no image.
            if (value != null && value is Image)
            {
                // Convert to bitmap
                Byte[] byteArray = xComun.imageToByteArray((System.Drawing.Image)value);

                // The stream is given to BitmapImage as its StreamSource and is not disposed here.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArray);

                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = ms;
                bi.EndInit();

                return bi;
            }
            else
            {
                return null;
            }
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

    }
}
