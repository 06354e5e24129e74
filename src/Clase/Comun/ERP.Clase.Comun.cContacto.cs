namespace ERP.Clase.Comun
{
    /// <summary>
    /// Un contacto de una persona o empresa (ucContactos).
    /// </summary>
    public class cContacto
    {
        public string idTipoContacto { get; set; }
        public string contacto { get; set; }
        public string observaciones { get; set; }
    }
}
