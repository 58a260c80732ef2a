#pragma warning disable 1591

namespace MiteRia.srvBraladorTimbrador {
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="srvBraladorTimbrador.BRALADOR", Namespace="http://MApeados/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface BRALADOR {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/cancelaCFDISectorPrimarioRequest", ReplyAction="http://MApeados/BRALADOR/cancelaCFDISectorPrimarioResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/cancelaCFDISectorPrimario/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.cancelaCFDISectorPrimarioResponse cancelaCFDISectorPrimario(MiteRia.srvBraladorTimbrador.cancelaCFDISectorPrimarioRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/cancelaCFDIRequest", ReplyAction="http://MApeados/BRALADOR/cancelaCFDIResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/cancelaCFDI/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.cancelaCFDIResponse cancelaCFDI(MiteRia.srvBraladorTimbrador.cancelaCFDIRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/cancelaCFDISignatureRequest", ReplyAction="http://MApeados/BRALADOR/cancelaCFDISignatureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/cancelaCFDISignature/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.cancelaCFDISignatureResponse cancelaCFDISignature(MiteRia.srvBraladorTimbrador.cancelaCFDISignatureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/getXMLRequest", ReplyAction="http://MApeados/BRALADOR/getXMLResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/getXML/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.getXMLResponse getXML(MiteRia.srvBraladorTimbrador.getXMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/getXMLProcesoRequest", ReplyAction="http://MApeados/BRALADOR/getXMLProcesoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/getXMLProceso/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.getXMLProcesoResponse getXMLProceso(MiteRia.srvBraladorTimbrador.getXMLProcesoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/getCFDIRequest", ReplyAction="http://MApeados/BRALADOR/getCFDIResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/getCFDI/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.getCFDIResponse getCFDI(MiteRia.srvBraladorTimbrador.getCFDIRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/getCFDIProcesaRequest", ReplyAction="http://MApeados/BRALADOR/getCFDIProcesaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/getCFDIProcesa/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.getCFDIProcesaResponse getCFDIProcesa(MiteRia.srvBraladorTimbrador.getCFDIProcesaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/getCFDISignRequest", ReplyAction="http://MApeados/BRALADOR/getCFDISignResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/getCFDISign/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.getCFDISignResponse getCFDISign(MiteRia.srvBraladorTimbrador.getCFDISignRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/getTimbreCFDIRequest", ReplyAction="http://MApeados/BRALADOR/getTimbreCFDIResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/getTimbreCFDI/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.getTimbreCFDIResponse getTimbreCFDI(MiteRia.srvBraladorTimbrador.getTimbreCFDIRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://MApeados/BRALADOR/CambiaPasswordRequest", ReplyAction="http://MApeados/BRALADOR/CambiaPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MiteRia.srvBraladorTimbrador.BraladorException), Action="http://MApeados/BRALADOR/CambiaPassword/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorTimbrador.CambiaPasswordResponse CambiaPassword(MiteRia.srvBraladorTimbrador.CambiaPasswordRequest request);
    }
}

#pragma warning restore 1591
