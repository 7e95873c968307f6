#pragma warning disable 1591

namespace KPePercoBD {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.GuidAttribute("8E98E21D-723C-4045-B635-FB80280C2948")]
    [System.Runtime.InteropServices.ProgIdAttribute("KPePercoBD.KPePerco")]
    public class KPePerco : IKPePerco, Midas.IAppServer, System.IDisposable {
        
        private KPePercoBD.ServiceReference.IKPePercoWCF com;
        
        private object g_data_in;
        
        private object g_data_out;
        
        private string g_Txterror;
        
        private string g_servidor;
        
        private string g_servicio;
        
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        
        public KPePerco() {
        }
        
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData) {
            try {
                object retorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if ((retorno == null)) {
                    return System.DBNull.Value;
                }
                return retorno;
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                object retorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if ((retorno == null)) {
                    return System.DBNull.Value;
                }
                return retorno;
            }
            catch (System.TimeoutException) {
                this.InicializaServer();
                object retorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if ((retorno == null)) {
                    return System.DBNull.Value;
                }
                return retorno;
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData) {
            if ((CommandText == null)) {
                CommandText = "";
            }
            if (Params is System.DBNull) {
                Params = "";
            }
            object[] Params1 = (Params is object[]) ? (object[])Params : new object[] { Params };
            try {
                object retorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params1, ref OwnerData);
                Params = "";
                return retorno;
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                object retorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params1, ref OwnerData);
                Params = "";
                return retorno;
            }
            catch (System.TimeoutException) {
                this.InicializaServer();
                object retorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params1, ref OwnerData);
                Params = "";
                return retorno;
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public object AS_DataRequest(string ProviderName, object Data) {
            object[] Data1 = (Data is System.DBNull) ? new object[] { "" } : (object[])Data;
            try {
                return com.AS_DataRequest(ProviderName, Data1);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                return com.AS_DataRequest(ProviderName, Data1);
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + this.Message));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public object AS_GetProviderNames() {
            try {
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + this.Message));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public object AS_GetParams(string ProviderName, ref object OwnerData) {
            try {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + this.Message));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData) {
            try {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + this.Message));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
            try {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException(cx.Message);
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + this.Message));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError) {
            try {
                this.g_data_in = p_data_in;
                object[] pDataOUT;
                int retorno = com.ProgramLogin((object[])p_data_in, out pDataOUT, out p_txtError);
                p_data_out = pDataOUT;
                return retorno;
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                p_data_out = 0;
                p_txtError = cx.Message;
                return 0;
            }
            catch (System.TimeoutException tx) {
                p_data_out = 0;
                p_txtError = tx.Message;
                return 0;
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
        }
        
        public int Generic(object pDataIN, out object pDataOUT) {
            object[] pDataIN1 = (pDataIN is System.DBNull) ? new object[] { "" } : (object[])pDataIN;
            try {
                object[] pDataOUT1;
                int retorno = com.Generic(pDataIN1, out pDataOUT1);
                pDataOUT = pDataOUT1;
                return retorno;
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException((cx.GetType().FullName + this.Message));
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + this.Message));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ex.Message));
            }
        }
        
        public System.DateTime BuscarFechaServidor() {
            try {
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException((cx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ("  " + ex.Message)));
            }
        }
        
        public void ActualizarSalidas(string pStCodProg) {
            try {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException((cx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ("  " + ex.Message)));
            }
        }
        
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT) {
            try {
                object[] pDataOUT1;
                com.BuscarPathProgramaArreglo((object[])pArrPrograma, pStParams, pStTipUsua, pStCodUsua, out pDataOUT1);
                pDataOUT = pDataOUT1;
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException((cx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ("  " + ex.Message)));
            }
        }
        
        public int GenerarRMT(object pDataIN) {
            try {
                return com.GenerarRMT((object[])pDataIN);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException((cx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ("  " + ex.Message)));
            }
        }
        
        public void AsignaEmpresa(object pDataIN) {
            try {
                com.AsignaEmpresa((object[])pDataIN);
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException cx) {
                throw new System.Runtime.InteropServices.COMException((cx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.TimeoutException tx) {
                throw new System.Runtime.InteropServices.COMException((tx.GetType().FullName + ("  " + this.Message)));
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ("  " + ex.Message)));
            }
        }
        
        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError) {
            try {
                object[] pDataOUT1;
                int retorno = com.EjecutarSQL((object[])pDataIN, out pDataOUT1, out pStError);
                pDataOUT = pDataOUT1;
                return retorno;
            }
            catch (System.ServiceModel.FaultException fx) {
                throw new System.Runtime.InteropServices.COMException(fx.Message);
            }
            catch (System.ServiceModel.CommunicationException) {
                this.InicializaServer();
                object[] pDataOUT1;
                int retorno = com.EjecutarSQL((object[])pDataIN, out pDataOUT1, out pStError);
                pDataOUT = pDataOUT1;
                return retorno;
            }
            catch (System.TimeoutException) {
                this.InicializaServer();
                object[] pDataOUT1;
                int retorno = com.EjecutarSQL((object[])pDataIN, out pDataOUT1, out pStError);
                pDataOUT = pDataOUT1;
                return retorno;
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException((ex.GetType().FullName + ("  " + ex.Message)));
            }
        }
        
        private void InicializaServer() {
            this.Set_Appserver(this.g_servidor, this.g_servicio);
            if ((this.ProgramLogin(this.g_data_in, out this.g_data_out, out this.g_Txterror) == 1)) {
                throw new System.Runtime.InteropServices.COMException(this.g_Txterror);
            }
        }
        
        public void Set_Appserver(string servidor, string servicio) {
            this.g_servidor = servidor;
            this.g_servicio = servicio;
            if (this.com != null) {
                (this.com as System.ServiceModel.IClientChannel).Abort();
            }
            this.com = new KactusDiscovery.ServiceWrapper<ServiceReference.IKPePercoWCF>(servidor, servicio).Channel;
        }
        
        private void OnChannelFaulted(object sender, System.EventArgs e) {
        }

        public void Dispose(){
			if (this.com != null){
				if ((this.com as System.ServiceModel.IClientChannel).State == System.ServiceModel.CommunicationState.Faulted) {
					(this.com as System.ServiceModel.IClientChannel).Abort();
				} else{
					(this.com as System.ServiceModel.IClientChannel).Close();
				}	
			}
		}
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("98AA6450-926D-462B-B57C-8C7DC3F1F4EF")]
    public interface IKPePerco {
        
        void Set_Appserver(string servidor, string servicio);
        
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        
        int Generic(object pDataIN, out object pDataOUT);
        
        System.DateTime BuscarFechaServidor();
        
        void ActualizarSalidas(string pStCodProg);
        
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        
        int GenerarRMT(object pDataIN);
        
        void AsignaEmpresa(object pDataIN);

        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
    }
}
namespace KPePercoBD.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKPePercoWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IKPePercoWCF {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKPePercoWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_GetRecords", ReplyAction="http://kactus/IKPePercoWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_DataRequest", ReplyAction="http://kactus/IKPePercoWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKPePercoWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_GetParams", ReplyAction="http://kactus/IKPePercoWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_RowRequest", ReplyAction="http://kactus/IKPePercoWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AS_Execute", ReplyAction="http://kactus/IKPePercoWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/ProgramLogin", ReplyAction="http://kactus/IKPePercoWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/Generic", ReplyAction="http://kactus/IKPePercoWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKPePercoWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/ActualizarSalidas", ReplyAction="http://kactus/IKPePercoWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKPePercoWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/GenerarRMT", ReplyAction="http://kactus/IKPePercoWCF/GenerarRMTResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/AsignaEmpresa", ReplyAction="http://kactus/IKPePercoWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);

        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKPePercoWCF/EjecutarSQL", ReplyAction="http://kactus/IKPePercoWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
    }
}


#pragma warning restore 1591
