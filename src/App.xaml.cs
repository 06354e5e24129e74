using System.Windows;
using ERP.Formulario;
using xCore;
using xCore.SecurityManage;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace ERP
{
    /// <summary>
    /// El arranque: sistema, licencia y fBuscar como ventana principal.
    /// </summary>
    public partial class App : Application
    {
        const string producto = "ERP";

        /// <summary>
        /// ShutdownMode es OnExplicitShutdown hasta que fBuscar es la ventana principal, para que
        /// cerrar fActivacion no termine el programa.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            uSistema.iniciar();

            cActivacion act = new cActivacion(producto);
            if (!act.verificarVigenciaClave(act.getKeyFromFile()))
            {
                new fActivacion(producto).ShowDialog();
                if (!act.verificarVigenciaClave(act.getKeyFromFile()))
                {
                    Shutdown();
                    return;
                }
            }

            fBuscar main = new fBuscar(new uParametroForm((int)fBuscar.modoBusqueda.mainWindow, "mainWindow", false));
            MainWindow = main;
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            main.Show();
        }
    }
}
