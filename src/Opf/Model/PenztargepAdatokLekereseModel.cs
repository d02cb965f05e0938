/*
 * Downloads cash-register status and journal files from the OPF service through OpfService, using
 * the company's technical credentials, or reads journal files from disk instead. It then parses
 * each journal's XML into receipts, cash reports and daily turnover reports, and stores each day
 * closing in the company's OpgAdat list. The usual order of calls is PenztargepekLekerese, then
 * LekerNaploallomanyok for each register, then BizonylatokOsszegyujtese, then BizonylatokMentese.
 * The three BindingLists are exposed for data binding. The private pair list carries state from
 * the parsing step to the saving step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.QueryCashRegisterService;
using Konverter.Semak;
using log4net;

namespace Konverter.Opf.Model
{
    public class PenztargepAdatokLekereseModel : IPenztargepAdatokLekereseModel
    {
        private readonly string _felhasznalonev;
        private readonly string _jelszo;
        private readonly string _adoszam;
        private readonly string _alairokulcs;
        private readonly Ceg _ceg;
        private readonly bool _kommunikacioTesztKornyezettel;
        private readonly BindingList<Penztargep> _penztargepek;
        private readonly BindingList<Naploallomany> _naploallomanyok;
        private readonly BindingList<Bizonylat> _bizonylatok;
        /// <summary>
        /// Each daily turnover report paired with the last cash report that came before it in the
        /// same register's document sequence, or with null when none did. BizonylatokOsszegyujtese
        /// fills this list and BizonylatokMentese reads it.
        /// </summary>
        private readonly List<(NapiForgalmiJelentes, Penztarjelentes)> _konyvelendoBizonylatParok;
        private readonly KonverterDbContext _context;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public BindingList<Penztargep> Penztargepek => _penztargepek;

        public BindingList<Naploallomany> Naploallomanyok => _naploallomanyok;

        public BindingList<Bizonylat> Bizonylatok => _bizonylatok;
        
        public PenztargepAdatokLekereseModel(Ceg ceg, bool kommunikacioTesztKornyezettel,KonverterDbContext context)
        {
            _felhasznalonev = ceg.TechnikaiFelhNev;
            // The stored password goes through a character replacement and then
            // Segedprogramok.EncryptOrDecrypt, and the result is what every OpfService created
            // here receives.
            _jelszo = Segedprogramok.EncryptOrDecrypt(ceg.TechnikaiFelhJelszo.Replace('Á', '\0'));
            _adoszam = ceg.Adoszam;
            _alairokulcs = ceg.Alairokulcs;
            _ceg = ceg;
            _kommunikacioTesztKornyezettel = kommunikacioTesztKornyezettel;
            _penztargepek = new BindingList<Penztargep>();
            _naploallomanyok = new BindingList<Naploallomany>();
            _bizonylatok = new BindingList<Bizonylat>();
            _konyvelendoBizonylatParok = new List<(NapiForgalmiJelentes, Penztarjelentes)>();
            _context = context;
        }

        /// <summary>
        /// Clears the journal files and documents as well as the registers, because they belong to
        /// the previous register set. When the service returns null the method returns with all
        /// three lists empty.
        /// </summary>
        public void PenztargepekLekerese()
        {
            _penztargepek.Clear();
            _naploallomanyok.Clear();
            _bizonylatok.Clear();
            // A new service object is built on every call, carrying the test-environment flag
            // fixed in the constructor.
            var service = new OpfService(_felhasznalonev, _jelszo, _adoszam, _alairokulcs, _kommunikacioTesztKornyezettel);
            var QueryCashRegisterStatusResponsePenztargepek= service.GetCashRegisterStatus();
            if (QueryCashRegisterStatusResponsePenztargepek == null)
            {
                return;
            }
            foreach (var q in QueryCashRegisterStatusResponsePenztargepek)
            {
                Penztargep penztargep = new Penztargep(q);
                _penztargepek.Add(penztargep);
                log.Info(penztargep);
            }
        }

        /// <summary>
        /// Appends to the journal list without clearing it, so calling it for several registers
        /// accumulates all their files. The first file's sequence number is sent as a string, with
        /// null as the third argument.
        /// </summary>
        public void LekerNaploallomanyok(string apSzam, int elsoAllomanySorszama)
        {
            var service = new OpfService(_felhasznalonev, _jelszo, _adoszam, _alairokulcs,_kommunikacioTesztKornyezettel);
            var QueryFileDataResponseNaploallomanyok= service.GetCashRegisterFileData(apSzam, elsoAllomanySorszama.ToString(), null);
            foreach (var naplo in QueryFileDataResponseNaploallomanyok)
            {
                Naploallomany naploallomany = new Naploallomany(apSzam, naplo);
                _naploallomanyok.Add(naploallomany);
                log.Info(naploallomany);
            }
        }

        /// <summary>
        /// Parses every journal file into documents and returns one message for each file that
        /// threw. Files flagged Hibas are skipped without a message. A file that deserializes under
        /// neither schema adds no documents and no message.
        /// </summary>
        public List<string> BizonylatokOsszegyujtese()
        {
            _bizonylatok.Clear();
            _konyvelendoBizonylatParok.Clear();
            var hibauzenetak = new List<string>();
            // GroupBy keeps the files of each register in list order. The pairing step depends on
            // that order, because it reads the documents in sequence.
            foreach (var allomanyGroup in _naploallomanyok.GroupBy(n => n.ApSzam))
            {
                var allomanyonkentiBizonylatok = new List<Bizonylat>();
                foreach (var fajl in allomanyGroup)
                {
                    if(fajl.Hibas)
                    {
                        continue;
                    }
                    try
                    {
                        var xml = fajl.GetXml();
                        // The V2 schema is tried first; when it succeeds, the continue after the
                        // loop skips the V1 attempt for this file.
                        var (v2Successed, v2Object) = ValidNaploallomany<V2_AEEnaplo.ROWS>(xml);
                        if (v2Successed)
                        {
                            // ItemsElementName[i] names the kind of Items[i], so the two arrays
                            // are read in parallel. Element kinds other than NYN, PJN and NFN are
                            // ignored.
                            for (int i = 0; i < v2Object.ItemsElementName.Length; i++)
                            {
                                if (v2Object.ItemsElementName[i] == V2_AEEnaplo.ItemsChoiceType.NYN)
                                {
                                    V2_AEEnaplo.P10 nyugta = (V2_AEEnaplo.P10)v2Object.Items[i];
                                    allomanyonkentiBizonylatok.Add(new Nyugta(nyugta, fajl));
                                }
                                else if (v2Object.ItemsElementName[i] == V2_AEEnaplo.ItemsChoiceType.PJN)
                                {
                                    V2_AEEnaplo.P12 penztarjelentes = (V2_AEEnaplo.P12)v2Object.Items[i];
                                    allomanyonkentiBizonylatok.Add(new Penztarjelentes(penztarjelentes, fajl));
                                }
                                else if (v2Object.ItemsElementName[i] == V2_AEEnaplo.ItemsChoiceType.NFN)
                                {
                                    V2_AEEnaplo.P11 p11 = (V2_AEEnaplo.P11)v2Object.Items[i];
                                    // The search covers all documents of this register gathered so
                                    // far, including those from earlier files. For example, two
                                    // NFN records with ZSZ 12 produce one report: the first record
                                    // creates it and the second is added through AddRekord. If
                                    // more than one match existed, SingleOrDefault would throw,
                                    // and the catch would report the file.
                                    var matchingNapiForgalmiJelentes = allomanyonkentiBizonylatok.SingleOrDefault(b =>
                                 b is NapiForgalmiJelentes napiForgalmiJelentes
                                 && napiForgalmiJelentes.ZarasSorszam == p11.ZSZ);
                                    if (matchingNapiForgalmiJelentes != null)
                                    {
                                        ((NapiForgalmiJelentes)matchingNapiForgalmiJelentes).AddRekord(p11);
                                    }
                                    else
                                    {
                                        allomanyonkentiBizonylatok.Add(new NapiForgalmiJelentes(p11, fajl));
                                    }
                                }
                            }
                            continue;
                        }
                        // Reached only when V2 deserialization failed. The same three element
                        // kinds are handled with the V1 types, where receipts are P10N.
                        var (v1Successed, v1Object) = ValidNaploallomany<V1_AEEnaplo.ROWS>(xml);
                        if (v1Successed)
                        {
                            for (int i = 0; i < v1Object.ItemsElementName.Length; i++)
                            {
                                if (v1Object.ItemsElementName[i] == V1_AEEnaplo.ItemsChoiceType.NYN)
                                {
                                    V1_AEEnaplo.P10N nyugta = (V1_AEEnaplo.P10N)v1Object.Items[i];
                                    allomanyonkentiBizonylatok.Add(new Nyugta(nyugta, fajl));
                                }
                                else if (v1Object.ItemsElementName[i] == V1_AEEnaplo.ItemsChoiceType.PJN)
                                {
                                    V1_AEEnaplo.P12 penztarjelentes = (V1_AEEnaplo.P12)v1Object.Items[i];
                                    allomanyonkentiBizonylatok.Add(new Penztarjelentes(penztarjelentes, fajl));
                                }
                                else if (v1Object.ItemsElementName[i] == V1_AEEnaplo.ItemsChoiceType.NFN)
                                {
                                    V1_AEEnaplo.P11 p11 = (V1_AEEnaplo.P11)v1Object.Items[i];
                                    var matchingNapiForgalmiJelentes = allomanyonkentiBizonylatok.SingleOrDefault(b =>
                                 b is NapiForgalmiJelentes napiForgalmiJelentes
                                 && napiForgalmiJelentes.ZarasSorszam == p11.ZSZ);
                                    if (matchingNapiForgalmiJelentes != null)
                                    {
                                        ((NapiForgalmiJelentes)matchingNapiForgalmiJelentes).AddRekord(p11);
                                    }
                                    else
                                    {
                                        allomanyonkentiBizonylatok.Add(new NapiForgalmiJelentes(p11, fajl));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Processing goes on with the next file. Documents this file added before
                        // the exception stay in the register's list and still take part in
                        // pairing.
                        log.Error(ex);
                        hibauzenetak.Add($"{fajl.Megnevezes} nem feldolgozható! Hiba: {ex.Message}");
                    }
                }
                // The pairs are rebuilt from all files on each run, and BizonylatokMentese skips
                // closings already stored.
                KonyvelendoBizonylatparokOsszegyujtese(allomanyonkentiBizonylatok);
                // Documents are added to the bound list only after pairing, so each daily report
                // already carries its ValutaOsszegeForintban when it appears.
                allomanyonkentiBizonylatok.ForEach(b => _bizonylatok.Add(b));
            }
            return hibauzenetak;
        }

        /// <summary>
        /// Builds one OpgAdat per pair. Turnover, return, container and storno amounts come from
        /// the daily report, and the payment-type amounts come from the cash report, or are 0 when
        /// the pair holds null. Valuta is the receipt sum stored on the report during pairing.
        /// </summary>
        public void BizonylatokMentese()
        {
            foreach (var group in _konyvelendoBizonylatParok)
            {
                var napiZaro = group.Item1;
                var osszesitoKifeljegyzes = group.Item2;
                var opgAdat = new OpgAdat
                {
                    ApSzam = napiZaro.ApSzam,
                    ZarasSorszam = napiZaro.ZarasSorszam,
                    Idopont = napiZaro.KiadasIdopontja,

                    NapiForgalom = napiZaro.NapiForgalom,
                    Arbevetel05 = napiZaro.NapiForgalom05,
                    Arbevetel18 = napiZaro.NapiForgalom18,
                    Arbevetel27 = napiZaro.NapiForgalom27,
                    ArbevetelAjt = napiZaro.NapiForgalomAjt,
                    ArbevetelTam = napiZaro.NapiForgalomTam,
                    Visszaru05 = napiZaro.Visszaru05,
                    Visszaru18 = napiZaro.Visszaru18,
                    Visszaru27 = napiZaro.Visszaru27,
                    VisszaruAjt = napiZaro.VisszaruAjt,
                    VisszaruTam = napiZaro.VisszaruTam,
                    Gongyoleg05 = napiZaro.Gongyoleg05,
                    Gongyoleg18 = napiZaro.Gongyoleg18,
                    Gongyoleg27 = napiZaro.Gongyoleg27,
                    GongyolegAjt = napiZaro.GongyolegAjt,
                    GongyolegTam = napiZaro.GongyolegTam,
                    Sztorno05 = napiZaro.Sztorno05,
                    Sztorno18 = napiZaro.Sztorno18,
                    Sztorno27 = napiZaro.Sztorno27,
                    SztornoAjt = napiZaro.SztornoAjt,
                    SztornoTam = napiZaro.SztornoTam,
                    Keszpenz = osszesitoKifeljegyzes?.Keszpenz ?? 0,
                    Bankkartya = osszesitoKifeljegyzes?.Bankkartya ?? 0,
                    Ajandekutalvany = osszesitoKifeljegyzes?.Ajandekutalvany ?? 0,
                    SzepKartya = osszesitoKifeljegyzes?.SzepKartya ?? 0,
                    Husegkartya = osszesitoKifeljegyzes?.Husegkartya ?? 0,
                    Smartcard = osszesitoKifeljegyzes?.Smartcard ?? 0,
                    Gongyolegjegy = osszesitoKifeljegyzes?.Gongyolegjegy ?? 0,
                    Kupon = osszesitoKifeljegyzes?.Kupon ?? 0,
                    Egyeb = osszesitoKifeljegyzes?.Egyeb ?? 0,
                    Valuta = napiZaro.ValutaOsszegeForintban
                };
                // A record is added only when no OpgAdat with the same ApSzam and ZarasSorszam
                // exists, so repeated runs store each closing once. SaveChanges runs after each
                // add, so records added before a later failure stay saved.
                if(_ceg.OpgAdatok.Count(x => x.ApSzam == napiZaro.ApSzam && x.ZarasSorszam == napiZaro.ZarasSorszam) == 0)
                {
                    _ceg.OpgAdatok.Add(opgAdat);
                    _context.SaveChanges();
                }
            }
        }

        public void XmlFajlokMentese(string utvonal)
        {
            // Saves the journal files currently loaded into the model.
            XmlFajlokMentese(Naploallomanyok, utvonal);
        }
        /// <summary>
        /// One XmlDocument is reused: LoadXml replaces its content, and each file is written under
        /// utvonal using its Megnevezes as the file name. A file whose text is not well-formed XML
        /// throws and stops the files after it.
        /// </summary>
        public void XmlFajlokMentese(IList<Naploallomany> naploallomanyok ,string utvonal)
        {
            XmlDocument xmlDocument= new XmlDocument();
            foreach (Naploallomany naploallomany in naploallomanyok)
            {
                var xml = naploallomany.GetXml();
                xmlDocument.LoadXml(xml);
                xmlDocument.Save(System.IO.Path.Combine(utvonal,naploallomany.Megnevezes));
            }
        }
        /// <summary>
        /// Collects the distinct source files of the given documents, compared by Megnevezes, so a
        /// file holding many documents is written once.
        /// </summary>
        public void XmlFajlokMentese(List<Bizonylat> bizonylatok,string utvonal)
        {
            var naploallomanyok = new List<Naploallomany>();
            foreach (var bizonylat in bizonylatok)
            {
                if(!naploallomanyok.Any(n => n.Megnevezes == bizonylat.Naploallomany.Megnevezes))
                {
                    naploallomanyok.Add(bizonylat.Naploallomany);
                }
            }
            XmlFajlokMentese(naploallomanyok, utvonal);
        }

        /// <summary>
        /// Loads journal files from disk as an alternative to the service download. The lists are
        /// cleared, and each file's text becomes a Naploallomany named after the file. Read
        /// failures become messages while the other files continue. Parsing happens later in
        /// BizonylatokOsszegyujtese.
        /// </summary>
        public List<string> P7bFajlokBeolvasasa(List<string> fajlok)
        {
            Penztargepek.Clear();
            Naploallomanyok.Clear();
            Bizonylatok.Clear();
            var hibauzenetak = new List<string>();
            foreach (var fajl in fajlok)
            {
                try
                {
                    var str = System.IO.File.ReadAllText(fajl);
                    var megnevezes = System.IO.Path.GetFileName(fajl);
                    _naploallomanyok.Add(new Naploallomany(megnevezes, str));
                }catch (Exception ex)
                {
                    hibauzenetak.Add(ex.Message);
                }
                
            }
            return hibauzenetak;
        }

        /// <summary>
        /// Walks one register's documents in order. It sums the receipts' ValutaOsszegeForintban
        /// and collects cash reports until a daily report comes. It then stores the sum on that
        /// report, pairs it with the last collected cash report, and resets both. Example: receipt
        /// 1000, receipt 500, cash report A, cash report B, daily report, giving Valuta 1500 and
        /// the pair with B. Receipts after the last daily report are left unpaired.
        /// </summary>
        private void KonyvelendoBizonylatparokOsszegyujtese(List<Bizonylat> bizonylatok)
        {
            var osszesitoKifeljegyzesek = new List<Penztarjelentes>();
            decimal ceruzasTamymasokForintbanAggregalas = 0 ;
            foreach (var bizonylat in bizonylatok)
            {
                if(bizonylat is Nyugta nyugta)
                {
                    ceruzasTamymasokForintbanAggregalas += nyugta.ValutaOsszegeForintban;
                }
                if(bizonylat is Penztarjelentes penztarjelentes)
                {
                    osszesitoKifeljegyzesek.Add(penztarjelentes);
                }
                if(bizonylat is NapiForgalmiJelentes napiForgalmiJelentes)
                {
                    napiForgalmiJelentes.ValutaOsszegeForintban = ceruzasTamymasokForintbanAggregalas;
                    if(osszesitoKifeljegyzesek.Count == 0)
                    {
                        _konyvelendoBizonylatParok.Add((napiForgalmiJelentes, null));
                    }
                    else
                    {
                        _konyvelendoBizonylatParok.Add((napiForgalmiJelentes, osszesitoKifeljegyzesek.Last()));
                    }
                    ceruzasTamymasokForintbanAggregalas = 0;
                    osszesitoKifeljegyzesek.Clear();
                }
            }
        }

        /// <summary>
        /// Any exception during deserialization becomes (false, default), so the caller can try the
        /// other schema. The exception details are discarded.
        /// </summary>
        private (bool successed, T deserializedObject) ValidNaploallomany<T>(string xml)
        {
            try
            {
                var deserializedV2Object = Segedprogramok.Deserialize<T>(xml);
                return (true, deserializedV2Object);
            }
            catch
            {
                return (false, default(T));
            }
        }
    }
}
