/*
 * Checks two xComun helpers: splitting search text into words, and turning an image into bytes
 * that load back.
 */
using System.Drawing;
using System.IO;
using xCore;
using Xunit;

namespace ERP.Tests
{
    public class ComunTests
    {
        [Fact]
        public void ElCriterioSeParteEnPalabrasSinPiezasVacias()
        {
            // Runs of spaces and leading or trailing spaces yield no empty pieces.
            Assert.Equal(new[] { "ana", "garcia" }, xComun.partirStringEnXpedazosPorEspacios("  ana   garcia "));
            Assert.Empty(xComun.partirStringEnXpedazosPorEspacios(""));
        }

        [Fact]
        public void LosBytesDeLaFotoSeLeenComoImagenDelMismoTamaño()
        {
            using (Bitmap foto = new Bitmap(4, 3))
            using (Image leida = Image.FromStream(new MemoryStream(xComun.imageToByteArray(foto))))
            {
                // PNG bytes keep the pixel size, 4 by 3 here.
                Assert.Equal(new Size(4, 3), leida.Size);
            }
        }
    }
}
