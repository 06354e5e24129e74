/*
 * Tells whether an edited record is new or an existing one that changed.
 */
namespace xCore.Tipos
{
    public enum TypeModif
    {
        Nuevo,
        Modificado
    }
}
