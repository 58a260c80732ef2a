/*
 * Holds a namespace prefix, namespace URL and schema location as plain mutable strings, set
 * through the constructor or the properties.
 */
using System;

namespace MiteRia.Utils
{
   public sealed class namespaces
    {
       private String prefijoNs;
       private String urlNamespace;
       private String schemaLocation;

       public namespaces() {
           // Changes culture-sensitive formatting and parsing on the whole calling thread, not
           // just this object; the three-argument constructor leaves the culture untouched.
           System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-MX", false);
       }
       public namespaces(String prefijo, String urlNS, String schemaLoc) {
           Prefijo = prefijo;
           UrlNS = urlNS;
           schemaLocation = schemaLoc;
       }
       public String SchemaLocation { get { return schemaLocation; } set { schemaLocation = value; } }
       public String UrlNS { get { return urlNamespace; } set { urlNamespace = value; } }
       public String Prefijo { get { return prefijoNs; } set { prefijoNs = value; } }

    }
}
