namespace MiteRia.srvBraladorCancelacion2018 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="srvBraladorCancelacion2018.Cancelacion", Namespace="http://service.bralador.cancelacion/")]
    public interface Cancelacion {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.bralador.cancelacion/Cancelacion/peticionesPendientesRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/peticionesPendientesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(srvBraladorCancelacion2018.braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/peticionesPendientes/Fault/BraladorExcepti" +
            "on", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorCancelacion2018.peticionesPendientesResponse peticionesPendientes(MiteRia.srvBraladorCancelacion2018.peticionesPendientesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.bralador.cancelacion/Cancelacion/procesarRespuestaRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/procesarRespuestaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(srvBraladorCancelacion2018.braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/procesarRespuesta/Fault/BraladorExcepti" +
            "on", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorCancelacion2018.procesarRespuestaResponse procesarRespuesta(MiteRia.srvBraladorCancelacion2018.procesarRespuestaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.bralador.cancelacion/Cancelacion/cfdiRelacionadoRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/cfdiRelacionadoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(srvBraladorCancelacion2018.braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/cfdiRelacionado/Fault/BraladorException" +
            "", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorCancelacion2018.cfdiRelacionadoResponse cfdiRelacionado(MiteRia.srvBraladorCancelacion2018.cfdiRelacionadoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.bralador.cancelacion/Cancelacion/consultaSATCFDIRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/consultaSATCFDIResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(srvBraladorCancelacion2018.braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/consultaSATCFDI/Fault/BraladorException" +
            "", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorCancelacion2018.consultaSATCFDIResponse consultaSATCFDI(MiteRia.srvBraladorCancelacion2018.consultaSATCFDIRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.bralador.cancelacion/Cancelacion/cancelaCFDIRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/cancelaCFDIResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(srvBraladorCancelacion2018.braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/cancelaCFDI/Fault/BraladorException", Name="BraladorException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MiteRia.srvBraladorCancelacion2018.cancelaCFDIResponse cancelaCFDI(MiteRia.srvBraladorCancelacion2018.cancelaCFDIRequest request);
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.bralador.cancelacion/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    public enum respuesta {
        
        Aceptacion,
        
        Rechazo,
    }
}
