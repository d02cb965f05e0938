/*
 * Reads a comma-separated statement export whose first line holds the column titles into private
 * Adat rows. Importal then turns forint rows into BankiTetel items. The date, the amount and its
 * rounding are settled while reading, so Importal only filters, picks a name and builds the
 * booking text. BeolvasImportFajl clears the list and must run before Importal. The account number
 * and payment reference are passed on as read, without the cleaning the other importers apply.
 */
using CsvHelper;
using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Konverter.Bank.Importers
{
    public class TransferWiseImporter : BankImporter
    {
        public TransferWiseImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram) : base(fajlnev, tol, ig, konyveloprogram) { }

        /// <summary>
        /// One CSV row with the fields Importal needs. Amount is already rounded when it is stored.
        /// </summary>
        private class Adat
        {
            public string TransferWiseID { get; set; }
            public DateTime? Date { get; set; }
            public decimal Amount { get; set; }
            public string Currency { get; set; }
            public string PayerName { get; set; }
            public string PayeeName { get; set; }
            public string Description { get; set; }
            public string PaymentReference { get; set; }
            public string PayeeAccountNumber { get; set; }
            public string Merchant { get; set; }
        }

        private readonly List<Adat> adatok = new List<Adat>();

        public override void BeolvasImportFajl()
        {
            adatok.Clear();
            using (StreamReader streamReader = new StreamReader(_fajlnev))
            using (CsvReader reader = new CsvReader(streamReader))
            {
                reader.Configuration.Delimiter = ",";
                reader.Read();
                reader.ReadHeader();
                while (reader.Read())
                {
                    DateTime? date;
                    try
                    {
                        // The date must be exactly a two-digit day, a two-digit month and a
                        // four-digit year joined by dashes. Any other form, or an empty cell,
                        // leaves the date null.
                        date = DateTime.ParseExact(reader.GetField("Date"), "dd-MM-yyyy", CultureInfo.GetCultureInfo("hu-HU"));
                    }
                    catch (Exception)
                    {
                        date = null;
                    }
                    string transferWiseID = reader.GetField("TransferWise ID");
                    // The amount is parsed with the invariant culture, so a dot is the decimal
                    // mark. It is rounded at once to whole units with halves away from zero, e.g.
                    // "-12.50" becomes -13.
                    decimal amount = decimal.Parse(reader.GetField("Amount"), CultureInfo.InvariantCulture);
                    amount = Math.Round(amount, MidpointRounding.AwayFromZero);
                    string currency = reader.GetField("Currency");
                    string description = reader.GetField("Description");
                    string paymentReference = reader.GetField("Payment Reference");
                    string payerName = reader.GetField("Payer Name");
                    string payeeName = reader.GetField("Payee Name");
                    string payeeAccountNumber = reader.GetField("Payee Account Number");
                    string merchant = reader.GetField("Merchant");

                    var adat = new Adat()
                    {
                        TransferWiseID = transferWiseID,
                        Date = date,
                        Amount = amount,
                        Currency = currency,
                        PayerName = payerName,
                        PayeeName = payeeName,
                        PaymentReference = paymentReference,
                        PayeeAccountNumber = payeeAccountNumber,
                        Description = description,
                        Merchant = merchant
                    };
                    adatok.Add(adat);
                }
            }
        }

        public override List<BankiTetel> Importal()
        {
            int index = 0;
            List<BankiTetel> tetelek = new List<BankiTetel>();
            foreach (var adat in adatok)
            {
                // The null clause keeps undated forint rows, since comparisons with a null date
                // are false; they are flagged NemKerulFeladasba.
                if ((adat.Date >= _tol && adat.Date <= _ig && adat.Currency == Huf) || adat.Date == null && adat.Currency == Huf)
                {
                    // Demo mode stops on the sixth kept row, so at most five items are returned.
                    if (index++ == 5 && DemoUzemmod) { break; }

                    // The name is chosen in this order: the payer name if not blank; else the
                    // payee name; else the description when the ID starts with "FEE" or no
                    // merchant is given; else the merchant. For example, a row with blank payer
                    // and payee, ID "FEE-7" and merchant "Shop" takes its description.
                    string nev = string.IsNullOrWhiteSpace(adat.PayerName) ? !string.IsNullOrWhiteSpace(adat.PayeeName) ? adat.PayeeName : (!string.IsNullOrWhiteSpace(adat.TransferWiseID) && adat.TransferWiseID.StartsWith("FEE") || string.IsNullOrWhiteSpace(adat.Merchant)) ? adat.Description : adat.Merchant : adat.PayerName;

                    // The payment reference acts as the comment both for the booking text and for
                    // Kozlemeny.
                    string szoveg = SzovegGeneralasa(adat.PaymentReference, nev);
                    szoveg = szoveg.SzovegLevagasa(_konyveloprogram);

                    tetelek.Add(new BankiTetel(adat.Amount) 
                    { 
                        Index = index,
                        NemKerulFeladasba = adat.Date == null,
                        Datum = adat.Date, 
                        Nev = nev, 
                        Bankszamlaszam = adat.PayeeAccountNumber, 
                        Kozlemeny = adat.PaymentReference, 
                        Szoveg = szoveg 
                    });
                }
            }
            return BankiTetelekRendezese(tetelek);
        }
    }
}
