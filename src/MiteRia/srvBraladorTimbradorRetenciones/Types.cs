namespace MiteRia.srvBraladorTimbradorRetenciones {
    
    public partial class BraladorException { }
    public partial class cancelaRetencionRequest { }
    public partial class cancelaRetencionResponse { }
    public partial class getTimbrePorHashRequest { }
    public partial class getTimbrePorHashResponse { }
    public partial class getRetencionRequest { }
    public partial class getRetencionResponse { }
    public partial class getTimbreRetencionesRequest { }
    public partial class getTimbreRetencionesResponse { }
    public partial class getCancelacionPorSeguimientoRequest { }
    public partial class getCancelacionPorSeguimientoResponse { }
}
