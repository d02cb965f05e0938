/*
 * Deserializes an invoice export whose root is an Invoices element in the NAV invoices namespace.
 * It keeps the parsed result in _invoices and reports how many invoice elements it holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Konverter.Data;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Services.Interfaces;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel.Services
{
    public partial class NavOnlineSzamlaXmlBeolvasoService : ISzamlaImportFajlBeolvasoService
    {
        private Invoices _invoices;

        public int FajlBeolvasasa(string utvonal)
        {
            // FileShare.Read lets other readers open the file while it is being parsed.
            using (FileStream fileStream = new FileStream(utvonal, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Invoices));
                _invoices = (Invoices)xmlSerializer.Deserialize(fileStream);

                return _invoices.InvoiceData.Count();
            }
        }

        /// <summary>
        /// The root name and namespace must match the file, or Deserialize throws
        /// InvalidOperationException. Each invoice element maps directly to one array entry, with
        /// no wrapper element.
        /// </summary>
        [XmlRoot("Invoices", Namespace = "http://schemas.nav.gov.hu/dto/invoices", IsNullable = false)]
        public class Invoices
        {
            [XmlElement("invoice")]
            public InvoiceData[] InvoiceData { get; set; }
        }
    }
}
