#pragma warning disable 1591

namespace MiteRia.srvBraladorAuth {
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="srvBraladorAuth.WSseriescertificadosPortType", Name="WSseries-certificadosPortType", Namespace="http://localhost/cfdipac/server_WS")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface WSseriescertificadosPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/CMSerie", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string CMSerie(string rfc, string password, string cequipo, string cequipotem, string desequipo, string serie, string noaprob, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string anioaprob, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string folioinicial, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string foliofinal, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string cantidad, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string expedidos, string noserie);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/StatusCertifLCO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string StatusCertifLCO(string rfc, string noserie);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/desFacturasFecha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string desFacturasFecha(string rfc, string password, string fechaIni);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/desAcuseFactura", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string desAcuseFactura(string rfc, string password, string uuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/verificaDescarga", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string verificaDescarga(string rfc, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/modCertifSerie", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string modCertifSerie(string rfc, string password, string serie, string nocertificado, string numaprob);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/listaAddendas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string listaAddendas(string rfc, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/activaAddenda", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string activaAddenda(string rfc, string password, string codigo, string tprograma);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/actualizaVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        string actualizaVersion(string rfc, string password, string version, string idEquipo, Serie[] series);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/exisUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResInfoFiscal exisUsuario(string rfc, string noSerie);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/validaUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResInfoFiscal validaUsuario(string rfc, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/registraUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResSeries registraUsuario(Registro registro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/validaCaducidad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResSimple validaCaducidad(string servicio, string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/validaUsuarioAlmacen", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResSimple validaUsuarioAlmacen(string rfc, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/cambiaEstadoUsuario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResSimple cambiaEstadoUsuario(string rfc, string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://192.168.16.101/cfdipac/server_WS/WSSerieCertif.php/validaRFC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true, Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Serie))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="result")]
        ResSimple validaRFC(string rfc);
    }
}

#pragma warning restore 1591
