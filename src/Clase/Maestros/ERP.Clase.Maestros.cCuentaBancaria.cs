namespace ERP.Clase.Maestros
{
    /// <summary>
    /// Una cuenta bancaria, como la edita ucCuentaBancaria.
    /// </summary>
    public class cCuentaBancaria
    {
        public long id { get; set; }
        public string idEntidadBancaria { get; set; }
        public string numeroCuenta { get; set; }
    }
}
