/*
 * Holds the bank-item processing logic. It scores how well one bank item matches each invoice,
 * links a bank item to an invoice through one shared financial settlement, reports values that are
 * missing from a list of rows, and stores matching rules on a company. The scoring method writes
 * its result into each invoice's Egyezes field, and other code reads those values afterwards.
 * Settlements are added to both the invoice's and the bank item's collections. A new rule is
 * persisted at once through the context from KonverterDbContext.GetDb().
 */
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Bank.Services
{
    public class BankFeldolgozasService : IBankFeldolgozasService
    {
        /// <summary>
        /// Sets Egyezes on every invoice to a value from 0 to 100. The value combines reference
        /// similarity, company-name similarity and an amount check. The weights depend on whether
        /// the item's partner type fits the direction of the invoices.
        /// </summary>
        public void EgyezesMertekenekBeallitasa(BankiTetel bankiTetel, List<Szamla> szamlak, EgyezesVizsgalatBeallitas vizsgalatBeallitas)
        {
            // The reset comes first so that invoices skipped by the due-date filter end with 0
            // rather than a score from an earlier call.
            szamlak.ForEach(sz => sz.Egyezes = 0);

            var segedprogramokService = new SegedprogramokService();

            var bankiTetelKozlemenyStringek = segedprogramokService.SzovegDarabolas(bankiTetel.Kozlemeny);

            var ceglistaTartalmazza = !string.IsNullOrWhiteSpace(bankiTetel.Partnerkod);
            bool partnerAFelsoFeljegyzesbe = false;
            bool terheles = false;
            if (szamlak.Count > 0)
            {
                // The direction of the whole list is taken from its first invoice, so every
                // invoice passed in is treated as outgoing or as incoming together.
                terheles = szamlak[0].KimenoSzamla;
            }

            if (!ceglistaTartalmazza)
            {
                partnerAFelsoFeljegyzesbe = true;
            }
            else
            {
                // Because && binds tighter than ||, this reads as (V and outgoing) or (S and
                // incoming). Only in that fitting case does the method use the reference-heavy
                // weights in the final else branch.
                if (bankiTetel.PartnerTipus == PartnerTipus.V && terheles || bankiTetel.PartnerTipus == PartnerTipus.S && !terheles)
                {
                    partnerAFelsoFeljegyzesbe = false;
                }
                else
                {
                    partnerAFelsoFeljegyzesbe = true;
                }
            }

            foreach (var szamla in szamlak)
            {
                if (vizsgalatBeallitas.FizetesiHataridoFigyelembeVetele)
                {
                    if (bankiTetel.Datum != null)
                    {
                        // An invoice whose due date is too far from the item's date is skipped and
                        // keeps 0. When the item has no date, the filter is not applied.
                        var kivanttelt = segedprogramokService.KetDatumKozottMegadottNapVagyKevesebbTeltEl(bankiTetel.Datum.Value, szamla.FizetesiHatarido, vizsgalatBeallitas.FizetesiHataridoEsTranzakcioDatumaKozottElteltNapokSzama);

                        if (!kivanttelt)
                        {
                            continue;
                        }
                    }
                }

                double maximalisErtekegyezes = 0;

                // An empty reference split leaves the reference score at 0, so only the name and
                // amount parts can raise the result.
                if (bankiTetelKozlemenyStringek.Count > 0)
                {
                    List<double> levenstheinSzazalekok = new List<double>();

                    var osszehasonlitandoSzamlaszam = szamla.Szamlaszam;

                    foreach (var bankiKivonatStr in bankiTetelKozlemenyStringek)
                    {
                        string osszehasonlitandoBankiKivonatStr = bankiKivonatStr;

                        if (vizsgalatBeallitas.KozlemenybenSzereploAzonositokUtolsoXKarakterenekFigyelembeVetele)
                        {
                            // With this option on, both sides are cut to the same number of
                            // trailing characters, so only the ends of the identifiers are
                            // compared.
                            osszehasonlitandoSzamlaszam = segedprogramokService.MegadottHosszusaguReszSzovegVegetol(szamla.Szamlaszam, vizsgalatBeallitas.KozlemenybolFigyelembeVettKarakterekSzama);
                            osszehasonlitandoBankiKivonatStr = segedprogramokService.MegadottHosszusaguReszSzovegVegetol(osszehasonlitandoBankiKivonatStr, vizsgalatBeallitas.KozlemenybolFigyelembeVettKarakterekSzama);
                        }

                        double levenstheinTavolsag = segedprogramokService.LevenshteinTavolsag(osszehasonlitandoSzamlaszam, osszehasonlitandoBankiKivonatStr);
                        // The edit distance is scaled into a percentage of the longer string. For
                        // example, "INV-1001" against "INV-1007" has distance 1 and length 8, so
                        // (1 - 1/8) * 100 = 87.5. The distance is a double, so the division is not
                        // integer division.
                        var levenstheinSzazalek = (1 - levenstheinTavolsag / Math.Max(osszehasonlitandoSzamlaszam.Length, osszehasonlitandoBankiKivonatStr.Length)) * 100;
                        levenstheinSzazalekok.Add(levenstheinSzazalek);
                    }

                    // The best-matching piece of the reference decides, so extra words in the
                    // reference do not lower the score.
                    maximalisErtekegyezes = levenstheinSzazalekok.Max();
                }

                // Both names go through the same uppercase, legal-form abbreviation and
                // 30-character cut before the optional removals, so the comparison ignores letter
                // case and trailing text after 30 characters.
                var szamlaCegnev = szamla.Cegnev?.ToUpper();
                szamlaCegnev = segedprogramokService.CegnevbenCegformaRoviditese(szamlaCegnev);
                szamlaCegnev = segedprogramokService.MegadottHosszusaguReszSzovegElejetol(szamlaCegnev, 30);

                var bankiTetelCegnev = bankiTetel.Nev?.ToUpper();
                bankiTetelCegnev = segedprogramokService.CegnevbenCegformaRoviditese(bankiTetelCegnev);
                bankiTetelCegnev = segedprogramokService.MegadottHosszusaguReszSzovegElejetol(bankiTetelCegnev, 30);

                if (vizsgalatBeallitas.NevekOsszehasonlitasaCegformaNelkul)
                {
                    szamlaCegnev = segedprogramokService.CegformaEltavolitasaCegnevbol(szamlaCegnev);
                    bankiTetelCegnev = segedprogramokService.CegformaEltavolitasaCegnevbol(bankiTetelCegnev);
                }
                if (vizsgalatBeallitas.NevekOsszehasonlitasaSzokozokNelkul)
                {
                    szamlaCegnev = segedprogramokService.SzokozokEltavolitasa(szamlaCegnev);
                    bankiTetelCegnev = segedprogramokService.SzokozokEltavolitasa(bankiTetelCegnev);
                }
                if (vizsgalatBeallitas.NevekOsszehasonlitasaSpecialisKarakterekNelkul)
                {
                    szamlaCegnev = segedprogramokService.SpecialisKarakterekEltavolitasa(szamlaCegnev);
                    bankiTetelCegnev = segedprogramokService.SpecialisKarakterekEltavolitasa(bankiTetelCegnev);
                }
                double nevLevenstheinTavolsag = segedprogramokService.LevenshteinTavolsag(szamlaCegnev, bankiTetelCegnev);
                var nevLevenstheinSzazalek = (1 - nevLevenstheinTavolsag / Math.Max(szamlaCegnev.Length, bankiTetelCegnev.Length)) * 100;
                double partnerNevEgyezes = nevLevenstheinSzazalek;

                double deviza = 0;

                // This is the difference of the two magnitudes, with the signs ignored. For
                // example, an item of -10050 and an invoice of 10000 give 50.
                var absBankiTetelOsszeg = Math.Abs(Math.Abs(bankiTetel.Osszeg) - Math.Abs(szamla.Osszeg));
                
                // The amount check scores 100 only when the invoice sign fits and the magnitudes
                // differ by at most 100. A negative item needs a negative outgoing invoice or a
                // non-negative incoming one. A positive item needs a non-negative outgoing invoice
                // or a negative incoming one. Every other combination scores 0.
                if (bankiTetel.Osszeg < 0 )
                {
                    if (terheles )
                    {
                        deviza = (szamla.Osszeg >= 0) ? 0 : (absBankiTetelOsszeg <= 100) ? 100 : 0;
                    }
                    else
                    {
                        deviza = (szamla.Osszeg >= 0) ? (absBankiTetelOsszeg <= 100) ? 100 : 0 : 0;
                    }
                }
                else
                {
                    if (terheles)
                    {
                        deviza = (szamla.Osszeg >= 0) ? (absBankiTetelOsszeg <= 100) ? 100 : 0 : 0;
                    }
                    else
                    {
                        deviza = (szamla.Osszeg >= 0) ? 0 : (absBankiTetelOsszeg <= 100) ? 100 : 0;
                    }
                }

                if (partnerAFelsoFeljegyzesbe)
                {
                    // This branch is used when the partner is unknown or does not fit. For
                    // example, name 80, amount 100 and reference 60 give 24 + 20 + 30 = 74 against
                    // 18 + 70 = 88, so 88 is stored.
                    var elsoEgyezesiErtek = (partnerNevEgyezes * 0.3) + (deviza * 0.2) + (maximalisErtekegyezes * 0.5);
                    var masodikEgyezesiErtek = (maximalisErtekegyezes * 0.3) + (deviza * 0.7);

                    szamla.Egyezes = Math.Max(elsoEgyezesiErtek, masodikEgyezesiErtek);
                }
                else
                {
                    // With a fitting partner the name is ignored. Since 0.8 * reference + 0.2 *
                    // amount is never below the reference when the amount is 0 or 100, the result
                    // is at least the reference score. For example, reference 60 and amount 100
                    // give 68.
                    var elsoEgyezesiErtek = (maximalisErtekegyezes * 0.8) + (deviza * 0.2);
                    var masodikEgyezesiErtek = maximalisErtekegyezes;
                    szamla.Egyezes = Math.Max(elsoEgyezesiErtek, masodikEgyezesiErtek);
                }
            }
        }

        /// <summary>
        /// Creates one settlement whose amount depends on the sign of the item amount, the
        /// direction of the invoice and the sign of its balance. The same object is added to both
        /// the invoice and the item. It returns null and changes nothing when the item already
        /// holds a settlement for an invoice of the same direction and serial number.
        /// </summary>
        public PenzugyiTeljesites PenzugyiTeljesitesBankiTetelhezKapcsolasa(BankiTetel bankiTetel, Szamla szamla)
        {
            if(bankiTetel.PenzugyiTeljesitesek.Any(pt => pt.KimenoSzamla == szamla.KimenoSzamla && pt.AnalitikaSorszam == szamla.Sorszam))
            {
                return null;
            }

            PenzugyiTeljesites penzugyiTeljesites;

            if (bankiTetel.Osszeg < 0)
            {
                if (szamla.KimenoSzamla && szamla.Egyenleg >= 0)
                {
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, szamla.Egyenleg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
                else if (szamla.KimenoSzamla && szamla.Egyenleg < 0)
                {
                    // For two negative balances, Max picks the one closer to zero. For example, an
                    // item of -500 and an invoice of -300 give -300.
                    decimal fennmaradOsszeg = Math.Max(bankiTetel.Egyenleg, szamla.Egyenleg);
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, fennmaradOsszeg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
                else if (!szamla.KimenoSzamla && szamla.Egyenleg >= 0)
                {
                    // This amount is the smaller magnitude and is never negative. For example, an
                    // item balance of -500 and an invoice balance of 300 give 300.
                    decimal fennmaradOsszeg = Math.Min(Math.Abs(bankiTetel.Egyenleg), Math.Abs(szamla.Egyenleg));
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, fennmaradOsszeg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
                else
                {
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, szamla.Egyenleg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
            }
            else
            {
                if (szamla.KimenoSzamla && szamla.Egyenleg >= 0)
                {
                    // For example, an item balance of 500 and an invoice balance of 800 give 500,
                    // the part the item can cover.
                    decimal fennmaradOsszeg = Math.Min(bankiTetel.Egyenleg, szamla.Egyenleg);
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, fennmaradOsszeg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
                else if (szamla.KimenoSzamla && szamla.Egyenleg < 0)
                {
                    // Here the invoice balance is negative, so Min returns it unless the item
                    // balance is lower still. For example, 500 and -200 give -200.
                    decimal fennmaradOsszeg = Math.Min(bankiTetel.Egyenleg, szamla.Egyenleg);
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, fennmaradOsszeg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
                else if (!szamla.KimenoSzamla && szamla.Egyenleg >= 0)
                {
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, szamla.Egyenleg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
                else
                {
                    penzugyiTeljesites = new PenzugyiTeljesites(szamla, szamla.Egyenleg);
                    szamla.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                    bankiTetel.PenzugyiTeljesitesek.Add(penzugyiTeljesites);
                }
            }

            return penzugyiTeljesites;
        }

        /// <summary>
        /// Collects every non-null value, picked from each bank item's source elements, that
        /// matches the chosen field of no row. The HashSet keeps each missing value once. On
        /// success the list in the result is null, not empty. The comparison uses string ==, so it
        /// is ordinal and case-sensitive, and each value scans all rows.
        /// </summary>
        public (bool Eredmeny, List<string> NemTalalhato) AdatokEllenorzese<T, TSource>(List<T> dbfSorok, Func<BankiTetel, IEnumerable<TSource>> adatForras, Func<TSource, string> adatKivalasztas, Func<T, string> dbfSorMezo, List<BankiTetel> bankiTetelek)
        {
            var nemTalalhatoAdatok = new HashSet<string>();
            var sikeres = true;

            foreach (var bankiTetel in bankiTetelek)
            {
                foreach (var adatElem in adatForras(bankiTetel))
                {
                    string adatErtek = adatKivalasztas(adatElem);

                    if (adatErtek != null && !dbfSorok.Any(ds => dbfSorMezo(ds) == adatErtek))
                    {
                        nemTalalhatoAdatok.Add(adatErtek);
                        sikeres = false;
                    }
                }
            }

            return sikeres ? (true, null) : (false, nemTalalhatoAdatok.ToList());
        }

        /// <summary>
        /// Stores a rule built from one bank item, keyed either on the bank account number with a
        /// contains test or on the partner name with an equality test. An amount of zero counts as
        /// a debit. A blank partner code is stored as null.
        /// </summary>
        public bool FeltetelMentese(bool feltetelBankszamlara, BankiTetel bankiTetel, Ceg ceg)
        {
            var tranzakcioTipusa = bankiTetel.Osszeg > 0 ? TranzakcioTipus.Jova : TranzakcioTipus.Terheles;
            var pk = (!string.IsNullOrWhiteSpace(bankiTetel.Partnerkod)) ? bankiTetel.Partnerkod : null;

            if (feltetelBankszamlara)
            {
                var feltetel = new BankiFeltetel
                {
                    ColumnType = BankiFeltetelOszlopTipus.BANKSZAMLASZAM,
                    Action = MuveletTipus.Tartalmazza,
                    TransactionType = tranzakcioTipusa,
                    Value = bankiTetel.Bankszamlaszam,
                    LedgerAccount = bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama,
                    Partnerkod = pk
                };

                // The duplicate test looks only at column type, transaction type and value. A rule
                // that differs only in ledger account or partner code returns false and is not
                // saved.
                if (ceg.BankiFeltetelek.Any(bf => bf.ColumnType == BankiFeltetelOszlopTipus.BANKSZAMLASZAM && bf.TransactionType == tranzakcioTipusa && bf.Value == bankiTetel.Bankszamlaszam))
                {
                    return false;
                }

                ceg.BankiFeltetelek.Add( feltetel );
                KonverterDbContext.GetDb().SaveChanges();
            }
            else
            {
                var feltetel = new BankiFeltetel
                {
                    ColumnType = BankiFeltetelOszlopTipus.PARTNER_NEVE,
                    Action = MuveletTipus.Egyenlo,
                    TransactionType = tranzakcioTipusa,
                    Value = bankiTetel.Nev,
                    LedgerAccount = bankiTetel.ElsoEllenszamlaFokonyviSzamlaszama,
                    Partnerkod = pk
                };

                // The name test, like the account test, compares with ordinal ==, so names that
                // differ only in letter case count as distinct rules here.
                if (ceg.BankiFeltetelek.Any(bf => bf.ColumnType == BankiFeltetelOszlopTipus.PARTNER_NEVE && bf.TransactionType == tranzakcioTipusa && bf.Value == bankiTetel.Nev))
                {
                    return false;
                }

                ceg.BankiFeltetelek.Add( feltetel );
                KonverterDbContext.GetDb().SaveChanges();
            }

            return true;
        }
    }
}
