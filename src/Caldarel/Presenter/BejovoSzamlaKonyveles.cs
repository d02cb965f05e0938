/*
 * Turns one incoming invoice into two results: an analytic record with one item per summary line
 * of the invoice, and a booking (Kontirozas) with debit and credit lines. Generalas is the only
 * public entry point. It reads the company settings (Ceg) and the invoice (Szamla) given to the
 * constructor, and the AfaParametNelkulGeneralas switch, which must be set before the call. Both
 * results are built from the same Osszesito entries, whose keys are VAT-rate codes from
 * Configurations, and each key picks a VAT collector code. For corrective invoices with a negative
 * gross total, collector 31 replaces the usual one. In both results, differences under 10 either
 * way are absorbed as rounding.
 */
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Caldarel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Caldarel.Presenter
{
    public class BejovoSzamlaKonyveles
    {
        /// <summary>
        /// Collector 31 marks corrections, and 68 replaces the rate-specific collector when the
        /// company uses VAT proportioning (Afaaranyositas). LA and LF are the directions for cost
        /// and VAT lines in the normal case, and FA and FF are their correction counterparts.
        /// </summary>
        private const string agykod31 = "31";
        private const string agykod68 = "68";
        private const string afaIranyLA = "LA";
        private const string afaIranyLF = "LF";
        private const string afaIranyFA = "FA";
        private const string afaIranyFF = "FF";

        /// <summary>
        /// Collector and rate codes come from Configurations. Osszesito keys are compared with the
        /// rate codes by string equality.
        /// </summary>
        private readonly string agykod66 = Configurations.AFAGYUJTO_KOD_66;
        private readonly string agykod65 = Configurations.AFAGYUJTO_KOD_65;
        private readonly string agykod64 = Configurations.AFAGYUJTO_KOD_64;
        private readonly string agykod72 = Configurations.AFAGYUJTO_KOD_72;
        private readonly string agykod73 = Configurations.AFAGYUJTO_KOD_73;
        private readonly string agykod75 = Configurations.AFAGYUJTO_KOD_75;
        private readonly string agykod29 = Configurations.AFAGYUJTO_KOD_29;
        private readonly string afaKulcs27 = Configurations.AFA_KULCS_27;
        private readonly string afaKulcs18 = Configurations.AFA_KULCS_18;
        private readonly string afaKulcs05 = Configurations.AFA_KULCS_05;
        private readonly string afaKulcs0 = Configurations.AFA_KULCS_0;
        private readonly string afaKulcs07 = Configurations.AFA_KULCS_07;
        private readonly string afaKulcs12 = Configurations.AFA_KULCS_12;
        private readonly string afaKulcs20 = Configurations.AFA_KULCS_20;
        private readonly string afaKulcs25 = Configurations.AFA_KULCS_25;
        private readonly string afaKulcsFA = Configurations.AFA_KULCS_FA;

        private readonly Ceg ceg;
        private readonly Szamla szamla;

        public BejovoSzamlaKonyveles(Ceg ceg, Szamla szamla)
        {
            this.ceg = ceg;
            this.szamla = szamla;
        }

        /// <summary>
        /// When true, neither result carries any VAT direction, rate or collector, cost lines take
        /// the HUF gross amount, and no separate VAT lines are booked.
        /// </summary>
        public bool AfaParametNelkulGeneralas { get; set; }

        public (Analitika analitika, Kontirozas kontirozas) Generalas()
        {
            // Only the payment method is copied from the invoice's own analytic record here;
            // everything else comes from the Analitika(szamla) constructor.
            var analitika = new Analitika(szamla) { FizetesMod = szamla.Analitika.FizetesMod };
            // When this is false, the analytic record stays without items or rounding, but the
            // booking below is built either way.
            if (AnalitikaTeteleketGeneralniKell())
            {
                // Only UjegyszFelhasznalo companies with direction X get an identifier, made of
                // the invoice-currency gross total and the currency, separated by a space.
                if (ceg.UjegyszFelhasznalo && szamla.UgyletIrany == UgyletIrany.X)
                {
                    analitika.Azonosito = string.Format("{0} {1}", szamla.BruttoOsszesen, szamla.Devizanem);
                }

                // Every summary line becomes one item, including keys that match no branch; those
                // get an empty collector and an empty ledger number. The afaKulcs27, 18, 05, 20
                // and 25 keys take a collector only when VAT parameters belong in the analytics.
                // When that check fails, the later branches are tried instead.
                foreach (var osszesito in szamla.Osszesito)
                {
                    var afaGyujto = string.Empty;
                    var afaFokszam = string.Empty;
                    if (osszesito.Key == afaKulcs27 && AfaParametereketAnalitikabanJelolniKell())
                    {
                        // A negative gross total plus the helper's rule gives collector 31.
                        // Otherwise the collector is 68 under VAT proportioning, or else the
                        // rate's own collector.
                        if (KorrekciotAnalitikabanJelolniKell())
                        {
                            afaGyujto = agykod31;
                        }
                        else
                        {
                            afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod66;
                        }
                    }
                    else if (osszesito.Key == afaKulcs18 && AfaParametereketAnalitikabanJelolniKell())
                    {
                        if (KorrekciotAnalitikabanJelolniKell())
                        {
                            afaGyujto = agykod31;
                        }
                        else
                        {
                            afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod65;
                        }
                    }
                    else if (osszesito.Key == afaKulcs05 && AfaParametereketAnalitikabanJelolniKell())
                    {
                        if (KorrekciotAnalitikabanJelolniKell())
                        {
                            afaGyujto = agykod31;
                        }
                        else
                        {
                            afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod64;
                        }
                    }
                    else if (osszesito.Key == afaKulcs0)
                    {
                        // The zero-rate key never gets a collector, whatever the settings.
                        afaGyujto = string.Empty;
                    }
                    else if (osszesito.Key == afaKulcs07)
                    {
                        // The afaKulcs07 and afaKulcs12 keys ignore the analytics VAT check and
                        // cash accounting. They keep their collector only for direction X or an
                        // UjegyszFelhasznalo company, and only when the company is not
                        // subject-exempt and the run does not skip VAT parameters.
                        afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod72;
                        afaGyujto = (szamla.UgyletIrany == UgyletIrany.X || ceg.UjegyszFelhasznalo) && !ceg.AlanyiMentes && !AfaParametNelkulGeneralas ? afaGyujto : string.Empty;
                    }
                    else if (osszesito.Key == afaKulcs12)
                    {
                        afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod73;
                        afaGyujto = (szamla.UgyletIrany == UgyletIrany.X || ceg.UjegyszFelhasznalo) && !ceg.AlanyiMentes && !AfaParametNelkulGeneralas ? afaGyujto : string.Empty;
                    }
                    else if (osszesito.Key == afaKulcs20 && AfaParametereketAnalitikabanJelolniKell())
                    {
                        if (KorrekciotAnalitikabanJelolniKell())
                        {
                            afaGyujto = agykod31;
                        }
                        else
                        {
                            afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod75;
                        }
                    }
                    else if (osszesito.Key == afaKulcs25 && AfaParametereketAnalitikabanJelolniKell())
                    {
                        if (KorrekciotAnalitikabanJelolniKell())
                        {
                            afaGyujto = agykod31;
                        }
                        else
                        {
                            // The afaKulcs25 key uses collector 75, the same as the afaKulcs20
                            // key.
                            afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod75;
                        }
                    }
                    else if (osszesito.Key == afaKulcsFA)
                    {
                        // For the FA key, subject exemption or a run without VAT parameters clears
                        // both the collector and the 29 ledger number. Otherwise 29 goes in as the
                        // item's ledger number.
                        afaGyujto = ceg.Afaaranyositas ? agykod68 : agykod66;
                        afaGyujto = ceg.AlanyiMentes || AfaParametNelkulGeneralas ? string.Empty : afaGyujto;
                        afaFokszam = ceg.AlanyiMentes || AfaParametNelkulGeneralas ? string.Empty : agykod29;
                    }

                    // Each item takes the net and VAT amounts in invoice currency and in HUF, plus
                    // the ledger number and the collector. Of all the keys, only the FA key sets a
                    // ledger number.
                    analitika.HozzaadTetel(osszesito.Key, osszesito.Value.Netto, osszesito.Value.Afa, osszesito.Value.NettoHuf, osszesito.Value.AfaHuf, afaFokszam, afaGyujto);
                }

                // A difference of zero or 1 to 9 either way becomes the analytic rounding. For
                // example, a gross of 12 705 HUF against items totalling 12 700 gives Kerekites 5,
                // while a difference of 10 leaves Kerekites unset.
                var kulonbseg = szamla.BruttoHufOsszesen - analitika.BruttoHuf;
                if (kulonbseg > -10 && kulonbseg < 10)
                {
                    analitika.Kerekites = kulonbseg;
                }
            }

            var kontirozas = new Kontirozas();
            // The single credit line carries the full HUF gross total. It goes to the company's
            // cash ledger account when the invoice is booked only to the cash journal, and
            // otherwise to the supplier account.
            var penztarNaploraKell = PenztarNaploraKellCsakKonyvelni();
            var fokszam = penztarNaploraKell ? ceg.PenztarFokszam_BSz : SzallitoFokonyviSzamlaSzam();
            kontirozas.TetelHozzaadasa(TK.Kovetel, fokszam, szamla.BruttoHufOsszesen);
            // The debit lines for all summary lines come after the single credit line.
            foreach (var osszesito in szamla.Osszesito)
            {
                KonyvelesiSorGeneralasa(kontirozas, osszesito);
            }

            // A nonzero balance under 10 either way gets one balancing line on the
            // rounding-difference account. Its amount is the balance with the sign flipped (3
            // gives -3, -4 gives 4), and its side is opposite to that of the first item in
            // Tetelek. A balance of 10 or more either way is left as it is.
            if (kontirozas.Egyenleg != 0 && kontirozas.Egyenleg > -10 && kontirozas.Egyenleg < 10)
            {
                var ellenTetelOsszege = kontirozas.Egyenleg < 0 ? Math.Abs(kontirozas.Egyenleg) : -kontirozas.Egyenleg;
                kontirozas.TetelHozzaadasa(kontirozas.Tetelek.First().TK == TK.Tartozik ? TK.Kovetel : TK.Tartozik, ceg.KerekitesiKulonbozetFokszam, ellenTetelOsszege);
            }

            // The rounding account is stored even when no balancing line was added.
            kontirozas.KerekitesFokszam = ceg.KerekitesiKulonbozetFokszam;
            return (analitika, kontirozas);
        }

        /// <summary>
        /// Analytics VAT marks need cash-accounting on the invoice, direction X, an
        /// UjegyszFelhasznalo company or a cash-accounting VAT company. They never appear for
        /// subject-exempt companies.
        /// </summary>
        private bool AfaParametereketAnalitikabanJelolniKell()
        {
            if (AfaParametNelkulGeneralas)
            {
                return false;
            }

            return (szamla.Analitika.PenzforgalmiElszamolas || szamla.UgyletIrany == UgyletIrany.X || ceg.UjegyszFelhasznalo || ceg.PenzforgalmiAfas) && !ceg.AlanyiMentes;
        }

        /// <summary>
        /// Analytic items are skipped only when all four hold: the company posts cash invoices only
        /// to the cash journal, the invoice is cash-type, its direction is F, and the summary has
        /// no key equal to the FA direction code.
        /// </summary>
        private bool AnalitikaTeteleketGeneralniKell()
        {
            return !ceg.KeszpenzesSzamlakFeladasaCsakPenztarNaplora || !szamla.Analitika.KeszpenzJellegu() || szamla.UgyletIrany != UgyletIrany.F || szamla.Osszesito.ContainsKey(afaIranyFA);
        }

        /// <summary>
        /// A correction needs a negative invoice-currency gross total; the helper then decides for
        /// this company and invoice.
        /// </summary>
        private bool KorrekciotAnalitikabanJelolniKell()
        {
            return szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(ceg, szamla);
        }

        /// <summary>
        /// The supplier's own ledger account is used when it is set. A blank one falls back to the
        /// company's supplier account for direction F, or to its domestic foreign-currency supplier
        /// account for X. Any other direction returns the supplier's value even when it is blank.
        /// </summary>
        private string SzallitoFokonyviSzamlaSzam()
        {
            if (string.IsNullOrWhiteSpace(szamla.Szallito.FokonyviSzamla) && szamla.UgyletIrany == UgyletIrany.F)
            {
                return ceg.SzallitokFokszam;
            }
            else if (string.IsNullOrWhiteSpace(szamla.Szallito.FokonyviSzamla) && szamla.UgyletIrany == UgyletIrany.X)
            {
                return ceg.BelfoldiDevizasSzallitokFokszam;
            }
            else
            {
                return szamla.Szallito.FokonyviSzamla;
            }
        }

        /// <summary>
        /// Cost lines go to the supplier's counter-account, or to the literal account "5" when that
        /// is blank.
        /// </summary>
        private string KoltsegFokonyviSzamlaSzam()
        {
            if (!string.IsNullOrWhiteSpace(szamla.Szallito.Ellenszamla))
            {
                return szamla.Szallito.Ellenszamla;
            }
            return "5";
        }

        /// <summary>
        /// True only for the cash-journal-only posting mode, cash payment, direction F and a
        /// summary with no FA key. When true, PenztarFokszam_BSz replaces the supplier account on
        /// the credit line.
        /// </summary>
        private bool PenztarNaploraKellCsakKonyvelni()
        {
            return ceg.KpSzamlaKonyvelesMod == KpSzamlaKonyvelesMod.RogzitesCsakPenztarNaplora && szamla.Analitika.FizetesMod == FizetesModok.Keszpenz && szamla.UgyletIrany == UgyletIrany.F && !szamla.Osszesito.ContainsKey(afaKulcsFA);
        }

        /// <summary>
        /// Unlike the analytics check, this one is also true for subject-exempt companies, and it
        /// does not take UjegyszFelhasznalo into account.
        /// </summary>
        private bool AfaParametereketKonyvelesbenJelolniKell()
        {
            if (AfaParametNelkulGeneralas)
            {
                return false;
            }
            return szamla.Analitika.PenzforgalmiElszamolas || szamla.UgyletIrany == UgyletIrany.X || ceg.AlanyiMentes || ceg.PenzforgalmiAfas;
        }

        /// <summary>
        /// Same negative-gross rule as on the analytics side, but with the booking-side helper.
        /// </summary>
        private bool KorrekciotKonyvelesbenJelolniKell()
        {
            return szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotKonyvelesbenKellJelolni(ceg, szamla);
        }

        /// <summary>
        /// Adds the debit lines for one summary entry. With VAT marking (jelolessel: not exempt,
        /// not parameterless), one line books the net on the cost account and a second books the
        /// VAT on the deductible account, or on the payable account for corrections; without it,
        /// one line books the gross. For example, net 10 000, VAT 2 700 and gross 12 700 HUF give
        /// 10 000 and 2 700, or just 12 700. A key that matches no branch adds nothing.
        /// </summary>
        private void KonyvelesiSorGeneralasa(Kontirozas kontirozas, KeyValuePair<string, Szamla.OsszesitoSor> osszesito)
        {
            var fokszam = KoltsegFokonyviSzamlaSzam();

            var korrekcioKonyvelveKell = KorrekciotKonyvelesbenJelolniKell();
            var osszeg = ceg.AlanyiMentes || AfaParametNelkulGeneralas ? osszesito.Value.BruttoHuf : osszesito.Value.NettoHuf;
            var jelolessel = !AfaParametNelkulGeneralas && !ceg.AlanyiMentes;
            if (osszesito.Key == afaKulcs27)
            {
                AfaParameter afaParameter;
                if (korrekcioKonyvelveKell)
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyFA, AfaKulcs = afaKulcs27, AfaGyujto = agykod31 };
                }
                else
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyLA, AfaKulcs = afaKulcs27, AfaGyujto = ceg.Afaaranyositas ? agykod68 : agykod66 };
                }

                HozzaadTetel(kontirozas, KoltsegFokonyviSzamlaSzam(), osszeg, afaParameter);

                if (jelolessel)
                {
                    // The VAT line reuses the same parameter object with only its direction
                    // changed, LA to LF or FA to FF, so its rate and collector match the cost
                    // line.
                    afaParameter.AfaIrany = korrekcioKonyvelveKell ? afaIranyFF : afaIranyLF;
                    var levFizAfaFokszama = korrekcioKonyvelveKell ? ceg.FizetendoAfaFokszam : ceg.LevonhatoAfaFokszam;
                    HozzaadTetel(kontirozas, levFizAfaFokszama, osszesito.Value.AfaHuf, afaParameter);
                }
            }
            else if (osszesito.Key == afaKulcs18)
            {
                AfaParameter afaParameter;
                if (korrekcioKonyvelveKell)
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyFA, AfaKulcs = afaKulcs18, AfaGyujto = agykod31 };
                }
                else
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyLA, AfaKulcs = afaKulcs18, AfaGyujto = ceg.Afaaranyositas ? agykod68 : agykod65 };
                }

                HozzaadTetel(kontirozas, fokszam, osszeg, afaParameter);

                if (jelolessel)
                {
                    afaParameter.AfaIrany = korrekcioKonyvelveKell ? afaIranyFF : afaIranyLF;
                    var levFizAfaFokszama = korrekcioKonyvelveKell ? ceg.FizetendoAfaFokszam : ceg.LevonhatoAfaFokszam;
                    HozzaadTetel(kontirozas, levFizAfaFokszama, osszesito.Value.AfaHuf, afaParameter);
                }
            }
            else if (osszesito.Key == afaKulcs05)
            {
                AfaParameter afaParameter;
                if (korrekcioKonyvelveKell)
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyFA, AfaKulcs = afaKulcs05, AfaGyujto = agykod31 };
                }
                else
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyLA, AfaKulcs = afaKulcs05, AfaGyujto = ceg.Afaaranyositas ? agykod68 : agykod64 };
                }

                HozzaadTetel(kontirozas, fokszam, osszeg, afaParameter);

                if (jelolessel)
                {
                    afaParameter.AfaIrany = korrekcioKonyvelveKell ? afaIranyFF : afaIranyLF;
                    var levFizAfaFokszama = korrekcioKonyvelveKell ? ceg.FizetendoAfaFokszam : ceg.LevonhatoAfaFokszam;
                    HozzaadTetel(kontirozas, levFizAfaFokszama, osszesito.Value.AfaHuf, afaParameter);
                }
            }
            else if (osszesito.Key == afaKulcs0)
            {
                // The zero-rate and FA keys get one debit line without VAT marks and no VAT line
                // at all. With VAT marking, the FA key books only its net amount here.
                kontirozas.TetelHozzaadasa(TK.Tartozik, fokszam, osszeg);
            }
            else if (osszesito.Key == afaKulcsFA)
            {
                kontirozas.TetelHozzaadasa(TK.Tartozik, fokszam, osszeg);
            }
            else if (osszesito.Key == afaKulcs07)
            {
                // The afaKulcs07 and afaKulcs12 keys bypass HozzaadTetel, so their marks ignore
                // the booking VAT check and depend only on direction X and jelolessel. Corrections
                // change neither their direction nor their collector.
                var gyujto = ceg.Afaaranyositas ? agykod68 : agykod72;
                // Direction X, subject exemption or a run without VAT parameters leaves the cost
                // line without VAT direction, rate or collector.
                kontirozas.TetelHozzaadasa(TK.Tartozik, fokszam, osszeg, szamla.UgyletIrany == UgyletIrany.X || !jelolessel ? string.Empty : afaIranyLA, szamla.UgyletIrany == UgyletIrany.X || !jelolessel ? string.Empty : afaKulcs07, szamla.UgyletIrany == UgyletIrany.X || !jelolessel ? string.Empty : gyujto);
                if (jelolessel)
                {
                    // Exempt companies and runs without VAT parameters get no VAT line. Direction X
                    // gets one without VAT marking.
                    kontirozas.TetelHozzaadasa(TK.Tartozik, ceg.LevonhatoAfaFokszam, osszesito.Value.AfaHuf, szamla.UgyletIrany == UgyletIrany.X ? string.Empty : afaIranyLF, szamla.UgyletIrany == UgyletIrany.X ? string.Empty : afaKulcs07, szamla.UgyletIrany == UgyletIrany.X ? string.Empty : gyujto);
                }
            }
            else if (osszesito.Key == afaKulcs12)
            {
                // Same pattern as the afaKulcs07 key, with collector 73.
                var gyujto = ceg.Afaaranyositas ? agykod68 : agykod73;
                kontirozas.TetelHozzaadasa(TK.Tartozik, fokszam, osszeg, szamla.UgyletIrany == UgyletIrany.X || !jelolessel ? string.Empty : afaIranyLA, szamla.UgyletIrany == UgyletIrany.X || !jelolessel ? string.Empty : afaKulcs12, szamla.UgyletIrany == UgyletIrany.X || !jelolessel ? string.Empty : gyujto);
                if (jelolessel)
                {
                    kontirozas.TetelHozzaadasa(TK.Tartozik, ceg.LevonhatoAfaFokszam, osszesito.Value.AfaHuf, szamla.UgyletIrany == UgyletIrany.X ? string.Empty : afaIranyLF, szamla.UgyletIrany == UgyletIrany.X ? string.Empty : afaKulcs12, szamla.UgyletIrany == UgyletIrany.X ? string.Empty : gyujto);
                }
            }
            else if (osszesito.Key == afaKulcs20)
            {
                AfaParameter afaParameter;
                if (korrekcioKonyvelveKell)
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyFA, AfaKulcs = afaKulcs20, AfaGyujto = agykod31 };
                }
                else
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyLA, AfaKulcs = afaKulcs20, AfaGyujto = ceg.Afaaranyositas ? agykod68 : agykod75 };
                }

                HozzaadTetel(kontirozas, fokszam, osszeg, afaParameter);

                if (jelolessel)
                {
                    afaParameter.AfaIrany = korrekcioKonyvelveKell ? afaIranyFF : afaIranyLF;
                    var levFizAfaFokszama = korrekcioKonyvelveKell ? ceg.FizetendoAfaFokszam : ceg.LevonhatoAfaFokszam;
                    HozzaadTetel(kontirozas, levFizAfaFokszama, osszesito.Value.AfaHuf, afaParameter);
                }
            }
            else if (osszesito.Key == afaKulcs25)
            {
                AfaParameter afaParameter;
                if (korrekcioKonyvelveKell)
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyFA, AfaKulcs = afaKulcs25, AfaGyujto = agykod31 };
                }
                else
                {
                    afaParameter = new AfaParameter { AfaIrany = afaIranyLA, AfaKulcs = afaKulcs25, AfaGyujto = ceg.Afaaranyositas ? agykod68 : agykod75 };
                }

                HozzaadTetel(kontirozas, fokszam, osszeg, afaParameter);

                if (jelolessel)
                {
                    afaParameter.AfaIrany = korrekcioKonyvelveKell ? afaIranyFF : afaIranyLF;
                    var levFizAfaFokszama = korrekcioKonyvelveKell ? ceg.FizetendoAfaFokszam : ceg.LevonhatoAfaFokszam;
                    HozzaadTetel(kontirozas, levFizAfaFokszama, osszesito.Value.AfaHuf, afaParameter);
                }
            }
        }

        /// <summary>
        /// Adds a debit line. VAT direction, rate and collector are filled in only when booking VAT
        /// marks are required; otherwise all three are empty.
        /// </summary>
        private void HozzaadTetel(Kontirozas kontirozas, string fokszam, decimal osszeg, AfaParameter afaParameter)
        {
            var afaJelolesKell = AfaParametereketKonyvelesbenJelolniKell();
            kontirozas.TetelHozzaadasa(TK.Tartozik, fokszam, osszeg, afaJelolesKell ? afaParameter.AfaIrany : string.Empty, afaJelolesKell ? afaParameter.AfaKulcs : string.Empty, afaJelolesKell ? afaParameter.AfaGyujto : string.Empty);
        }
    }
}
