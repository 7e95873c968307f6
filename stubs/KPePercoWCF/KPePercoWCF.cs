// Stand-in for the application server behind ServiceReference.IKPePercoWCF, which can't be had here: it answers each call
// from its arguments and its state (per session the user and the company; per server the records and parameters of each provider).
namespace KPePercoWCF {

    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class KPePercoWCF : KPePercoBD.ServiceReference.IKPePercoWCF {

        private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<object>> registros = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<object>>();

        private static System.Collections.Generic.Dictionary<string, object> parametros = new System.Collections.Generic.Dictionary<string, object>();

        private string usuario;

        private object empresa;

        public static void Main(string[] args) {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8523;
            System.ServiceModel.ServiceHost host = Abrir(puerto);
            System.Console.WriteLine(host.Description.Endpoints[0].Address);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public static System.ServiceModel.ServiceHost Abrir(int puerto) {
            System.ServiceModel.ServiceHost host = new System.ServiceModel.ServiceHost(typeof(KPePercoWCF));
            System.ServiceModel.Description.ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(KPePercoBD.ServiceReference.IKPePercoWCF),
                new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None), "net.tcp://localhost:" + puerto + "/KPePercoWCF");
            KactusDiscovery.KnownTypesOperationBehavior.Aplicar(endpoint);
            host.Open();
            return host;
        }

        private void Verificar() {
            if (this.usuario == null) {
                throw new System.ServiceModel.FaultException("Sesion no iniciada");
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError) {
            string usuario = System.Convert.ToString(pDataIN[0]);
            if (usuario == "") {
                pDataOUT = new object[0];
                pStError = "Usuario requerido";
                return 1;
            }
            this.usuario = usuario;
            pDataOUT = new object[] { usuario };
            pStError = "";
            return 0;
        }

        public void AsignaEmpresa(object[] pDataIN) {
            this.Verificar();
            this.empresa = pDataIN[0];
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT) {
            this.Verificar();
            pDataOUT = new object[pDataIN.Length + 1];
            pDataOUT[0] = this.empresa;
            pDataIN.CopyTo(pDataOUT, 1);
            return pDataIN.Length;
        }

        public System.DateTime BuscarFechaServidor() {
            this.Verificar();
            return System.DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg) {
            this.Verificar();
            System.Console.WriteLine("ActualizarSalidas " + pStCodProg + " " + this.usuario);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT) {
            this.Verificar();
            pDataOUT = new object[pArrPrograma.Length];
            for (int i = 0; i < pArrPrograma.Length; i++) {
                pDataOUT[i] = pArrPrograma[i] + ".exe " + pStParams;
            }
        }

        public int GenerarRMT(object[] pDataIN) {
            this.Verificar();
            return pDataIN.Length;
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError) {
            this.Verificar();
            if (System.Convert.ToString(pDataIN[0]) == "") {
                pDataOUT = new object[0];
                pStError = "Sentencia vacia";
                return 1;
            }
            pDataOUT = pDataIN;
            pStError = "";
            return 0;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData) {
            this.Verificar();
            lock (registros) {
                if (!registros.ContainsKey(ProviderName)) {
                    registros[ProviderName] = new System.Collections.Generic.List<object>();
                }
                registros[ProviderName].AddRange(Delta as object[] ?? new object[] { Delta });
            }
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData) {
            this.Verificar();
            lock (registros) {
                if (!registros.ContainsKey(ProviderName)) {
                    throw new System.ServiceModel.FaultException("Proveedor desconocido: " + ProviderName);
                }
                System.Collections.Generic.List<object> lista = registros[ProviderName];
                object[] retorno = (Count >= 0 && Count < lista.Count ? lista.GetRange(0, Count) : lista).ToArray();
                RecsOut = retorno.Length;
                return retorno;
            }
        }

        public object AS_GetProviderNames() {
            this.Verificar();
            lock (registros) {
                return string.Join(",", registros.Keys);
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
            this.Verificar();
            lock (registros) {
                parametros[ProviderName] = Params;
            }
            OwnerData = CommandText;
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData) {
            this.Verificar();
            lock (registros) {
                return parametros.ContainsKey(ProviderName) ? parametros[ProviderName] : null;
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData) {
            this.Verificar();
            return Row;
        }

        public object AS_DataRequest(string ProviderName, object[] Data) {
            this.Verificar();
            return Data;
        }
    }
}
