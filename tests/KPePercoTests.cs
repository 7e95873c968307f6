namespace Tests {

    public class KPePercoTests : System.IDisposable {

        private int puerto;

        private System.ServiceModel.ServiceHost host;

        private KPePercoBD.KPePerco kpe = new KPePercoBD.KPePerco();

        public KPePercoTests() {
            System.Net.Sockets.TcpListener libre = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            libre.Start();
            this.puerto = ((System.Net.IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            this.host = KPePercoWCF.KPePercoWCF.Abrir(this.puerto);
            this.kpe.Set_Appserver("localhost:" + this.puerto, "KPePercoWCF");
        }

        public void Dispose() {
            this.host.Abort();
        }

        private int Login(string usuario, out object datos, out string error) {
            return this.kpe.ProgramLogin(new object[] { usuario, "x" }, out datos, out error);
        }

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
    }
}
