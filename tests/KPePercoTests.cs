/*
 * Runs KPePerco against the stub application server in the same process. xUnit builds a new
 * instance per test: its constructor opens a host on a free loopback port and points kpe at it,
 * and Dispose aborts that host. The server's records and parameters are static, so they outlive
 * restarts and are shared by all tests, and each test uses its own provider name. Reiniciar
 * restarts the host on the same port to cut the connection, and the reconnection tests show kpe
 * logging in again by itself with the last credentials it was given. Server faults reach the tests
 * as COMException carrying the fault's message.
 */
namespace Tests {

    public class KPePercoTests : System.IDisposable {

        private int puerto;

        private System.ServiceModel.ServiceHost host;

        private KPePercoBD.KPePerco kpe = new KPePercoBD.KPePerco();

        public KPePercoTests() {
            // Port 0 lets the system pick a free port, which is read and released so the host can
            // bind it.
            System.Net.Sockets.TcpListener libre = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            libre.Start();
            this.puerto = ((System.Net.IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            this.host = KPePercoWCF.KPePercoWCF.Abrir(this.puerto);
            this.kpe.Set_Appserver("localhost:" + this.puerto, "KPePercoWCF");
        }

        public void Dispose() {
            // Abort drops the host at once without waiting for open sessions to close.
            this.host.Abort();
        }

        private int Login(string usuario, out object datos, out string error) {
            // The server reads only the first field as the user name; an empty name is refused
            // with code 1.
            return this.kpe.ProgramLogin(new object[] { usuario, "x" }, out datos, out error);
        }

        /// <summary>
        /// For tests that only need an open session.
        /// </summary>
        private void Login() {
            object datos;
            string error;
            this.Login("ana", out datos, out error);
        }

        [Xunit.Fact]
        public void ProgramLogin_ConectaEIniciaSesion() {
            object datos;
            string error;
            Xunit.Assert.Equal(0, this.Login("ana", out datos, out error));
            Xunit.Assert.Equal(new object[] { "ana" }, datos);
            Xunit.Assert.Equal(1, this.Login("", out datos, out error));
            Xunit.Assert.Equal("Usuario requerido", error);
        }
    

        [Xunit.Fact]
        public void Generic_DevuelveLaEmpresaYLosDatos() {
            this.Login();
            // The company set here is kept in the server session and comes back first from
            // Generic, whose result is the input's length, 2.
            this.kpe.AsignaEmpresa(new object[] { "E01" });
            object datos;
            Xunit.Assert.Equal(2, this.kpe.Generic(new object[] { "a", "b" }, out datos));
            Xunit.Assert.Equal(new object[] { "E01", "a", "b" }, datos);
        }

        [Xunit.Fact]
        public void BuscarFechaServidor_DaLaFechaDelServidor() {
            this.Login();
            // Client and server share the same clock, so a minute either side covers the time the
            // call takes.
            Xunit.Assert.InRange(this.kpe.BuscarFechaServidor(), System.DateTime.Now.AddMinutes(-1), System.DateTime.Now.AddMinutes(1));
        }

        [Xunit.Fact]
        public void ActualizarSalidas_LlegaAlServidor() {
            this.Login();
            // The server writes to this process's console, so its output is captured here. The
            // console is restored in finally even if the call throws.
            System.IO.TextWriter consola = System.Console.Out;
            System.IO.StringWriter salida = new System.IO.StringWriter();
            System.Console.SetOut(salida);
            try {
                this.kpe.ActualizarSalidas("P01");
            }
            finally {
                System.Console.SetOut(consola);
            }
            // The line carries the session's user, ana, set by Login.
            Xunit.Assert.Contains("ActualizarSalidas P01 ana", salida.ToString());
        }

        [Xunit.Fact]
        public void BuscarPathProgramaArreglo_UnPathPorPrograma() {
            this.Login();
            object datos;
            this.kpe.BuscarPathProgramaArreglo(new object[] { "nomina", "contab" }, "-x", "A", "ana", out datos);
            Xunit.Assert.Equal(new object[] { "nomina.exe -x", "contab.exe -x" }, datos);
        }

        [Xunit.Fact]
        public void GenerarRMT_CuentaLosDatos() {
            this.Login();
            Xunit.Assert.Equal(3, this.kpe.GenerarRMT(new object[] { "a", "b", "c" }));
        }

        [Xunit.Fact]
        public void EjecutarSQL_DevuelveLosDatosOElError() {
            this.Login();
            object datos;
            string error;
            Xunit.Assert.Equal(0, this.kpe.EjecutarSQL(new object[] { "select 1", "a" }, out datos, out error));
            Xunit.Assert.Equal(new object[] { "select 1", "a" }, datos);
            Xunit.Assert.Equal(1, this.kpe.EjecutarSQL(new object[] { "" }, out datos, out error));
            Xunit.Assert.Equal("Sentencia vacia", error);
        }

        [Xunit.Fact]
        public void AS_ApplyUpdates_AS_GetRecords_GuardanYDevuelvenLosRegistros() {
            this.Login();
            int cuenta;
            object ownerData = null;
            // The server returns null, which reaches the caller as DBNull.Value.
            Xunit.Assert.Equal(System.DBNull.Value, this.kpe.AS_ApplyUpdates("registros", new object[] { "r1", "r2", "r3" }, 0, out cuenta, ref ownerData));
            Xunit.Assert.Equal(0, cuenta);
            object parametros = System.DBNull.Value;
            // A count of -1 returns all three records. Whatever Params held before the call,
            // DBNull.Value here and "p1" below, comes back as an empty string.
            Xunit.Assert.Equal(new object[] { "r1", "r2", "r3" }, this.kpe.AS_GetRecords("registros", -1, out cuenta, 0, null, ref parametros, ref ownerData));
            Xunit.Assert.Equal(3, cuenta);
            Xunit.Assert.Equal("", parametros);
            parametros = "p1";
            // A count of 1 returns only the first record.
            Xunit.Assert.Equal(new object[] { "r1" }, this.kpe.AS_GetRecords("registros", 1, out cuenta, 0, "select", ref parametros, ref ownerData));
            Xunit.Assert.Equal(1, cuenta);
            Xunit.Assert.Equal("", parametros);
        }

        [Xunit.Fact]
        public void AS_GetProviderNames_NombraLosProveedoresConRegistros() {
            this.Login();
            int cuenta;
            object ownerData = null;
            this.kpe.AS_ApplyUpdates("nombres", "r1", 0, out cuenta, ref ownerData);
            // Contains rather than equality, since the static records also hold providers added by
            // other tests.
            Xunit.Assert.Contains("nombres", ((string)this.kpe.AS_GetProviderNames()).Split(','));
        }

        [Xunit.Fact]
        public void AS_Execute_AS_GetParams_GuardanLosParametros() {
            this.Login();
            object parametros = new object[] { "p1", "p2" };
            object ownerData = null;
            this.kpe.AS_Execute("parametros", "update x", ref parametros, ref ownerData);
            // The server hands the command text back through OwnerData and keeps the parameters
            // under the provider's name.
            Xunit.Assert.Equal("update x", ownerData);
            Xunit.Assert.Equal(new object[] { "p1", "p2" }, this.kpe.AS_GetParams("parametros", ref ownerData));
        }

        [Xunit.Fact]
        public void AS_RowRequest_AS_DataRequest_DevuelvenLaRespuesta() {
            this.Login();
            object ownerData = null;
            Xunit.Assert.Equal("fila", this.kpe.AS_RowRequest("filas", "fila", 1, ref ownerData));
            Xunit.Assert.Equal(new object[] { "a" }, this.kpe.AS_DataRequest("filas", new object[] { "a" }));
            // DBNull.Value sent as data comes back as an array holding one empty string.
            Xunit.Assert.Equal(new object[] { "" }, this.kpe.AS_DataRequest("filas", System.DBNull.Value));
        }

        [Xunit.Fact]
        public void ErrorDelServidor_LlegaComoCOMException() {
            object datos;
            // Without a login the server faults with Sesion no iniciada.
            Xunit.Assert.Equal("Sesion no iniciada", Xunit.Assert.Throws<System.Runtime.InteropServices.COMException>(() => this.kpe.Generic(new object[] { "a" }, out datos)).Message);
            this.Login();
            int cuenta;
            object parametros = System.DBNull.Value, ownerData = null;
            Xunit.Assert.Equal("Proveedor desconocido: ninguno", Xunit.Assert.Throws<System.Runtime.InteropServices.COMException>(() => this.kpe.AS_GetRecords("ninguno", -1, out cuenta, 0, "", ref parametros, ref ownerData)).Message);
        }

        /// <summary>
        /// Aborting and reopening on the same port drops the client's channel and the session's
        /// user and company, while the static records stay.
        /// </summary>
        private void Reiniciar() {
            this.host.Abort();
            this.host = KPePercoWCF.KPePercoWCF.Abrir(this.puerto);
        }

        [Xunit.Fact]
        public void ConexionPerdida_ConectaEIniciaSesionDeNuevo() {
            this.Login();
            int cuenta;
            object parametros = System.DBNull.Value, ownerData = null, datos;
            string error;
            this.kpe.AS_ApplyUpdates("reconexion", "r1", 0, out cuenta, ref ownerData);
            this.Reiniciar();
            // The record stored before the restart comes back, so kpe reconnected and logged in
            // again on its own.
            Xunit.Assert.Equal(new object[] { "r1" }, this.kpe.AS_GetRecords("reconexion", -1, out cuenta, 0, "", ref parametros, ref ownerData));
            this.Reiniciar();
            Xunit.Assert.Equal(0, this.kpe.EjecutarSQL(new object[] { "select 1" }, out datos, out error));
            this.Reiniciar();
            // After a third restart Generic is expected to throw a COMException.
            Xunit.Assert.Throws<System.Runtime.InteropServices.COMException>(() => this.kpe.Generic(new object[] { "a" }, out datos));
        }

        [Xunit.Fact]
        public void ConexionPerdida_LoginRechazado() {
            object datos;
            string error;
            this.Login();
            // The last login is the rejected one, so after the restart the automatic login fails
            // and EjecutarSQL throws that login's error, Usuario requerido.
            this.Login("", out datos, out error);
            this.Reiniciar();
            Xunit.Assert.Equal("Usuario requerido", Xunit.Assert.Throws<System.Runtime.InteropServices.COMException>(() => this.kpe.EjecutarSQL(new object[] { "select 1" }, out datos, out error)).Message);
        }

        [Xunit.Fact]
        public void Dispose_CierraElCanal() {
            this.Login();
            this.kpe.Dispose();
            // Once kpe is disposed, its calls fail with COMException.
            Xunit.Assert.Throws<System.Runtime.InteropServices.COMException>(() => this.kpe.GenerarRMT(new object[] { "a" }));
        }
    }
}
