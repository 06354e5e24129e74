using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace xCore
{
    /// <summary>
    /// Utilidades de texto e imagen.
    /// </summary>
    public static class xComun
    {
        /// <summary>
        /// Las palabras del texto, sin piezas vacias: "" no da ninguna.
        /// </summary>
        public static string[] partirStringEnXpedazosPorEspacios(string texto)
        {
            return texto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Los bytes de la imagen en PNG, que BitmapImage sabe leer.
        /// </summary>
        public static byte[] imageToByteArray(Image imagen)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                imagen.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
