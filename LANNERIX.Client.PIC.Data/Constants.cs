/*
 * Reads the XML namespace from the SOAP binding attribute on the web service proxy class once,
 * caches it in a static field, and falls back to an empty string when the attribute is missing.
 */
using System;

namespace LANNERIX.Client.PIC.Data
{
    public class Constants
    {
        public static readonly DateTime NoDate = DateTime.MinValue;

        private static string _DefaultXmlNamespace = null;
        public static string DefaultXmlNamespace
        {
            get
            {
                if (_DefaultXmlNamespace == null)
                {
                    // Set before the lookup so that a missing attribute still leaves a non-null
                    // value and later reads skip the reflection.
                    _DefaultXmlNamespace = String.Empty;
                    object[] attributes = typeof(WS_PIC.Service).GetCustomAttributes(typeof(System.Web.Services.WebServiceBindingAttribute), false);
                    if (attributes.Length > 0)
                    {
                        System.Web.Services.WebServiceBindingAttribute sba = attributes[0] as System.Web.Services.WebServiceBindingAttribute;
                        if (sba != null)
                        {
                            _DefaultXmlNamespace = sba.Namespace;
                        }
                    }
                }
                return _DefaultXmlNamespace;
            }
        }
    }
}
