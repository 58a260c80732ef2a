namespace MiteRia.srvBraladorTimbrador {
    
    public partial class BraladorException { }
    public partial class cancelaCFDISectorPrimarioRequest { }
    public partial class cancelaCFDISectorPrimarioResponse { }
    public partial class cancelaCFDIRequest { }
    public partial class cancelaCFDIResponse { }
    public partial class cancelaCFDISignatureRequest { }
    public partial class cancelaCFDISignatureResponse { }
    public partial class getXMLRequest { }
    public partial class getXMLResponse { }
    public partial class getXMLProcesoRequest { }
    public partial class getXMLProcesoResponse { }
    public partial class getCFDIRequest { }
    public partial class getCFDIResponse { }
    public partial class getCFDIProcesaRequest { }
    public partial class getCFDIProcesaResponse { }
    public partial class getCFDISignRequest { }
    public partial class getCFDISignResponse { }
    public partial class getTimbreCFDIRequest { }
    public partial class getTimbreCFDIResponse { }
    public partial class CambiaPasswordRequest { }
    public partial class CambiaPasswordResponse { }
}
