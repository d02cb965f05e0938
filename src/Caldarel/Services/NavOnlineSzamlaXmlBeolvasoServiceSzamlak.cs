/*
 * Answers three queries over the loaded NAV invoice data: a payment-method map, a currency map,
 * and the invoices issued in a date range converted to Szamla. SzamlakLekerese hands the two maps
 * to CaldarelSegedprogramok.GetSzamla for each invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Konverter.Data;

namespace Konverter.Caldarel.Services
{
    public partial class NavOnlineSzamlaXmlBeolvasoService
    {
        private const string Huf = "HUF";

        /// <summary>
        /// Keyed by the NAV payment method code; an invoice without one counts as TRANSFER.
        /// </summary>
        public Dictionary<string, FizetesModTipus> FizetesiModokLekerese()
        {
            // Distinct runs before ToDictionary, which would throw on a repeated key. The key is
            // the enum name produced by ToString.
            return _invoices.InvoiceData
                .Select(i => i.invoiceMain.invoice.invoiceHead.invoiceDetail)
                .Select(d => d.paymentMethodSpecified ? d.paymentMethod : Semak.NavOnlineSzamlaSema3.PaymentMethodType.TRANSFER)
                .Distinct()
                .ToDictionary(p => p.ToString(), p => CaldarelSegedprogramok.FizetesModTipusa(p));
        }

        /// <summary>
        /// The NAV data carries the exchange rate, so every currency maps to itself.
        /// </summary>
        public Dictionary<string, string> DevizanemekLekerese()
        {
            var devizanemek = _invoices.InvoiceData
                .Select(i => i.invoiceMain.invoice.invoiceHead.invoiceDetail.currencyCode)
                .Where(d => !string.IsNullOrWhiteSpace(d))
                .Distinct()
                .ToDictionary(d => d, d => d);
            // If no invoice has a currency code, the map still holds HUF.
            if (devizanemek.Count == 0)
                devizanemek.Add(Huf, Huf);
            return devizanemek;
        }

        public List<Szamla> SzamlakLekerese(DateTime tol, DateTime ig, Dictionary<string, FizetesModTipus> fizetesiModok, Dictionary<string, string> devizanemek)
        {
            // Both ends of the issue-date range are inclusive.
            return _invoices.InvoiceData
                .Where(i => i.invoiceIssueDate >= tol && i.invoiceIssueDate <= ig)
                .Select(i => CaldarelSegedprogramok.GetSzamla(i, true, fizetesiModok, devizanemek))
                .ToList();
        }
    }
}
