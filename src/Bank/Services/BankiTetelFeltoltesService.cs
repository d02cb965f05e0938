/*
 * Fills in bank items in two ways: by pairing them with invoices, and by applying company rules.
 * Pairing sends each item that has a partner code to outgoing invoices when its partner type is V,
 * and to incoming invoices otherwise. It scores them through IBankFeldolgozasService, then links
 * high-scoring invoices of the same partner while the item's balance condition holds. Rule filling
 * tests every company rule against the items that have no ledger account yet. A matching rule sets
 * the ledger account and partner code and may replace the text through placeholder substitution.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Core.Services;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using Konverter.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Bank.Services
{
    public class BankiTetelFeltoltesService : IBankiTetelFeltoltesService
    {
        private readonly IBankFeldolgozasService _bankFeldolgozasService;
        /// <summary>
        /// These are the settings passed into every scoring call, so all pairings in one instance
        /// use the same due-date, trimming and name-cleanup options.
        /// </summary>
        private readonly EgyezesVizsgalatBeallitas _egyezesVizsgalatBeallitas;

        public BankiTetelFeltoltesService(IBankFeldolgozasService bankFeldolgozasService, EgyezesVizsgalatBeallitas egyezesVizsgalatBeallitas)
        {
            _bankFeldolgozasService = bankFeldolgozasService;
            _egyezesVizsgalatBeallitas = egyezesVizsgalatBeallitas;
        }

        /// <summary>
        /// Returns the items that gained at least one settlement. A V item keeps linking while its
        /// balance stays positive, and any other item while its balance stays negative.
        /// </summary>
        public HashSet<BankiTetel> PenzugyiTeljesitesekParositasa(List<BankiTetel> bankiTetelek, List<Szamla> kimenoSzamlak, List<Szamla> bejovoSzamlak)
        {
            var parositottBankiTetelek = new HashSet<BankiTetel>();

            foreach (var bankiTetel in bankiTetelek)
            {
                if ( string.IsNullOrWhiteSpace(bankiTetel.Partnerkod))
                {
                    continue;
                }

                if (bankiTetel.PartnerTipus == PartnerTipus.V)
                {
                    Parositas(bankiTetel, parositottBankiTetelek, kimenoSzamlak, (bt) => bt.Egyenleg > 0);
                }
                else
                {
                    Parositas(bankiTetel, parositottBankiTetelek, bejovoSzamlak, (bt) => bt.Egyenleg < 0);
                }

            }

            return parositottBankiTetelek;
        }

        /// <summary>
        /// Returns the number of settlements created for this item. The scoring call rewrites
        /// Egyezes on the whole invoice list, so each item is scored afresh before it picks
        /// candidates.
        /// </summary>
        private int Parositas(BankiTetel bankiTetel, HashSet<BankiTetel> parositottBankiTetelek, List<Szamla> szamlak, Func<BankiTetel, bool> feltetel)
        {
            _bankFeldolgozasService.EgyezesMertekenekBeallitasa(bankiTetel, szamlak, _egyezesVizsgalatBeallitas);

            // Candidates need a score strictly above 98, the same partner code and a nonzero
            // balance. They are consumed in list order from the front.
            var parositandoSzamlak = szamlak.Where(szamla => szamla.Egyezes > 98 && szamla.Partnerkod == bankiTetel.Partnerkod && szamla.Egyenleg != 0).ToList();

            var osszesParositottPenzugyiTeljesitesSzam = 0;
            // The loop relies on the linking call lowering the item balance until the condition
            // fails; an invoice already linked (null result) is dropped from the candidates too.
            while (feltetel(bankiTetel) && parositandoSzamlak.Count > 0)
            {
                var parositottPenzugyiTeljesites = _bankFeldolgozasService.PenzugyiTeljesitesBankiTetelhezKapcsolasa(bankiTetel, parositandoSzamlak.First());

                if (parositottPenzugyiTeljesites != null)
                {
                    // Only an item with exactly one booking line gets that line's amount set to
                    // the total of all its settlements. With zero lines or several lines, nothing
                    // changes.
                    if (bankiTetel.KonyvelesiTetelsorok.Count == 1)
                    {
                        bankiTetel.KonyvelesiTetelsorok[0].Osszeg = bankiTetel.PenzugyiTeljesitesek.Sum(pt => pt.Osszeg);
                    }

                    parositottBankiTetelek.Add(bankiTetel);
                    osszesParositottPenzugyiTeljesitesSzam++;
                }

                parositandoSzamlak.Remove(parositandoSzamlak.First());
            }

            return osszesParositottPenzugyiTeljesitesSzam;
        }

        /// <summary>
        /// Returns a count of rule matches, not of items. The inner continue only moves on to the
        /// next rule, so later matching rules overwrite the fields set by earlier ones and each
        /// match adds to the count.
        /// </summary>
        public int FeltetelekAlapjanFeltoltes(List<BankiTetel> bankiTetelek, Ceg ceg)
        {
            int osszesFeltoltottBankiTetelSzam = 0;

            foreach (var bankitetel in bankiTetelek)
            {
                if(bankitetel.NemKerulFeladasba)
                {
                    continue;
                }
                else
                {
                    // Items that already have a ledger account are left as they are, so the rules
                    // never replace an existing account.
                    if (!string.IsNullOrWhiteSpace(bankitetel.ElsoEllenszamlaFokonyviSzamlaszama))
                    {
                        continue;
                    }
                    else
                    {
                        // The rules are copied with ToList, so the loop walks a fixed snapshot of
                        // the company's rules.
                        foreach (var bankiFeltetel in ceg.BankiFeltetelek.ToList())
                        {
                            if(FokonyviSzamlaszamBeallitasaFeltetelAlapjan(bankitetel, bankiFeltetel, bankitetel.Nev, bankitetel.Osszeg, BankiFeltetelOszlopTipus.PARTNER_NEVE, ceg))
                            {
                                osszesFeltoltottBankiTetelSzam++;
                                continue;
                            }

                            if (FokonyviSzamlaszamBeallitasaFeltetelAlapjan(bankitetel, bankiFeltetel, bankitetel.Kozlemeny, bankitetel.Osszeg, BankiFeltetelOszlopTipus.KOZLEMENY, ceg))
                            {
                                osszesFeltoltottBankiTetelSzam++;
                                continue;
                            }

                            if (FokonyviSzamlaszamBeallitasaFeltetelAlapjan(bankitetel, bankiFeltetel, bankitetel.Bankszamlaszam, bankitetel.Osszeg, BankiFeltetelOszlopTipus.BANKSZAMLASZAM, ceg))
                            {
                                osszesFeltoltottBankiTetelSzam++;
                                continue;
                            }

                            if (FokonyviSzamlaszamBeallitasaFeltetelAlapjan(bankitetel, bankiFeltetel, bankitetel.Szoveg, bankitetel.Osszeg, BankiFeltetelOszlopTipus.SZOVEG, ceg))
                            {
                                osszesFeltoltottBankiTetelSzam++;
                                continue;
                            }
                        }
                    }
                }
            }

            return osszesFeltoltottBankiTetelSzam;
        }

        /// <summary>
        /// Each branch needs the same column type. Egyenlo tests uppercase equality, Kezdete a
        /// prefix, Vege a suffix and Tartalmazza a substring. A Jova rule needs an amount above 0,
        /// and a Terheles rule an amount of 0 or below, so zero amounts only match debit rules. On
        /// a match, the ledger account and partner code are copied with trailing whitespace
        /// trimmed.
        /// </summary>
        private bool FokonyviSzamlaszamBeallitasaFeltetelAlapjan(BankiTetel bankiTetel, BankiFeltetel feltetel, string value, decimal osszeg, BankiFeltetelOszlopTipus oszlopTipus, Ceg ceg)
        {
            // Egyenlő feltétel-vizsgálat
            if(feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Egyenlo && feltetel.TransactionType == TranzakcioTipus.Jova && value.ToUpper() == feltetel.Value.ToUpper() && osszeg > 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                // The item's text is replaced only when a non-blank text is generated, so a rule
                // without replacement text keeps the current text.
                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            else if(feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Egyenlo && feltetel.TransactionType == TranzakcioTipus.Terheles && value.ToUpper() == feltetel.Value.ToUpper() && osszeg <= 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            // Kezdődik-vizsgálat
            else if (feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Kezdete && feltetel.TransactionType == TranzakcioTipus.Jova && value.ToUpper().StartsWith(feltetel.Value.ToUpper()) && osszeg > 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            else if (feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Kezdete && feltetel.TransactionType == TranzakcioTipus.Terheles  && value.ToUpper().StartsWith(feltetel.Value.ToUpper()) && osszeg <= 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            // Végződik-vizsgálat
            else if(feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Vege && feltetel.TransactionType == TranzakcioTipus.Jova  && value.ToUpper().EndsWith(feltetel.Value.ToUpper()) && osszeg > 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            else if (feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Vege && feltetel.TransactionType == TranzakcioTipus.Terheles && value.ToUpper().EndsWith(feltetel.Value.ToUpper()) && osszeg <= 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            // Tartalmazza-vizsgálat
            else if (feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Tartalmazza && feltetel.TransactionType == TranzakcioTipus.Jova && value.ToUpper().Contains(feltetel.Value.ToUpper()) && osszeg > 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }
            else if (feltetel.ColumnType == oszlopTipus && feltetel.Action == MuveletTipus.Tartalmazza && feltetel.TransactionType == TranzakcioTipus.Terheles && value.ToUpper().Contains(feltetel.Value.ToUpper()) && osszeg <= 0)
            {
                bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama = feltetel.LedgerAccount?.TrimEnd();
                bankiTetel.Partnerkod = feltetel.Partnerkod?.TrimEnd();

                var szoveg = SzovegGeneralasa(feltetel.ReplacementText, bankiTetel, ceg);
                if (szoveg != null)
                {
                    bankiTetel.Szoveg = szoveg;
                }

                return true;
            }


            return false;
        }

        private string SzovegGeneralasa(string helyettesitoSzoveg, BankiTetel bankiTetel, Ceg _ceg)
        {
            // The 25-character cut applies only to companies with either of the two flags set. For
            // example, a 40-character result keeps its first 25 characters.
            var ujegyLimit = 25;
            var szoveg = HelyorzokLecserelese(helyettesitoSzoveg, bankiTetel);

            // A blank or whitespace-only result gives null, which tells the caller to keep the
            // item's existing text.
            if (!string.IsNullOrWhiteSpace(szoveg))
            {
                if (_ceg.UjegykeFelhasznalo || _ceg.UjegyszFelhasznalo)
                {
                    if (szoveg.Length <= ujegyLimit)
                    {
                        return szoveg;
                    }
                    else
                    {
                        return szoveg.Substring(0, ujegyLimit);
                    }
                }
                else
                {
                    return szoveg;
                }
            }

            return null;

        }

        /// <summary>
        /// Substitutes the item's name and reference into the template. String.Replace with a null
        /// new value removes the placeholder instead. A null template gives null.
        /// </summary>
        private string HelyorzokLecserelese(string szoveg, BankiTetel bankiTetel)
        {
            if (szoveg == null)
            {
                return null;
            }

            szoveg = szoveg.Replace("{partner_nev}", bankiTetel.Nev);
            szoveg = szoveg.Replace("{kozlemeny}", bankiTetel.Kozlemeny);

            return szoveg;
        }
    }
}
