namespace xCore
{
    /// <summary>
    /// Resultado de una busqueda (ucBusqueda.TypeDelegadoMakeSearch); nadie lo lee.
    /// </summary>
    public class uRetorno
    {
    }
}
