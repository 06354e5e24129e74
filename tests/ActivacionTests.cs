/*
 * Checks the pieces the licence check rests on: NTP time, a DES round trip, key validation on bad
 * input, and the key file round trip.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using xCore;
using xCore.Manage;
using xCore.SecurityManage;
using Xunit;

namespace ERP.Tests
{
    public class ActivacionTests
    {
        [Fact]
        public void ElServidorNTPLocalDaLaHoraYUnoQueNoRespondeLanzaExcepcion()
        {
            cNTPClient ntp = new cNTPClient(ConfigurationManager.AppSettings["hostNTP"]);
            ntp.Connect(false);
            // Passes only if the server's time is within two minutes of the local clock, either
            // way.
            Assert.InRange((ntp.ReceiveTimestamp - DateTime.Now).TotalMinutes, -2, 2);

            // Expects no server at that loopback address, so the call throws, at the latest when
            // the five-second receive timeout runs out.
            Assert.ThrowsAny<Exception>(() => new cNTPClient("127.0.0.2").Connect(false));
        }

        [Fact]
        public void LaSemillaSoloSeDescifraConLaMismaPassword()
        {
            cEncrypt des = new cEncrypt(cEncrypt.SymmProvEnum.DES);
            string seed = "00:11:22:33:44:55&WD-123&20261213160000";
            string cifrado = des.Encrypt(seed, "ERP");

            Assert.Equal(seed, des.Decrypt(cifrado, "ERP"));
            string otra = null;
            // A wrong password may fail the padding check and throw, or it may yield other text.
            // Either way, the result must differ.
            try { otra = des.Decrypt(cifrado, "OTRO"); } catch (CryptographicException) { }
            Assert.NotEqual(seed, otra);
        }

        [Fact]
        public void UnaClaveVaciaOBasuraNoEsValidaYNoLanza()
        {
            cActivacion act = new cActivacion("ERP");
            Assert.False(act.verificarVigenciaClave(""));
            Assert.False(act.verificarVigenciaClave("esto no es una clave"));
        }

        [Fact]
        public void LaClaveGuardadaSeLeeIgual()
        {
            // Points the key file at the temp folder. This changes static state that
            // uSistema.iniciar later overwrites.
            uSistema.coreConfig.RutaSistema = Path.GetTempPath();
            cActivacion act = new cActivacion("ERP-Tests");
            act.putKeyOnFile("clave-de-prueba");
            Assert.Equal("clave-de-prueba", act.getKeyFromFile());
        }
    }
}
