using System.Collections;
using System.Management;

namespace xCore.Manage
{
    /// <summary>
    /// Firmas de hardware leidas por WMI (solo Windows).
    /// </summary>
    public class cWMI
    {
        /// <summary>
        /// Las MAC de los adaptadores de red con IP.
        /// </summary>
        public ArrayList MAC_GET_ArrayList()
        {
            return consultar("SELECT MACAddress FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = TRUE", "MACAddress");
        }

        /// <summary>
        /// Los numeros de serie de los discos fisicos.
        /// </summary>
        public ArrayList HD_GET_SerialsNOs()
        {
            return consultar("SELECT SerialNumber FROM Win32_PhysicalMedia", "SerialNumber");
        }

        private static ArrayList consultar(string wql, string propiedad)
        {
            ArrayList lista = new ArrayList();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(wql))
            {
                foreach (ManagementBaseObject mo in searcher.Get())
                {
                    if (mo[propiedad] != null)
                        lista.Add(mo[propiedad].ToString());
                }
            }
            return lista;
        }
    }
}
