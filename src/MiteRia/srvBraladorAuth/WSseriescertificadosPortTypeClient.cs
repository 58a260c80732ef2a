#pragma warning disable 1591

namespace MiteRia.srvBraladorAuth {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WSseriescertificadosPortTypeClient : System.ServiceModel.ClientBase<MiteRia.srvBraladorAuth.WSseriescertificadosPortType> {
        
        public WSseriescertificadosPortTypeClient() {
        }
        
        public string listaAddendas(string rfc, string password) {
            return base.Channel.listaAddendas(rfc, password);
        }
        
        public string activaAddenda(string rfc, string password, string codigo, string tprograma) {
            return base.Channel.activaAddenda(rfc, password, codigo, tprograma);
        }
    }
}

#pragma warning restore 1591
