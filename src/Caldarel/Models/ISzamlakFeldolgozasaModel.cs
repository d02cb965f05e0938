/*
 * Turns a CaldarelAdatSortableBindingList into Szamla items, fills in partner and ledger data,
 * generates bookkeeping and exports CSV. Data read through an IDbfReaderService is exposed as
 * GyujtoDbfRekord and FokszamDbfRekord lists. Partner and ledger-number updates take the DataRow
 * and DataRowView rows that search grids hold. Several bool checks report on the loaded invoices.
 */
using System.Collections.Generic;
using System.Data;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using Konverter.Data.Entities;
namespace Konverter.Caldarel.Models
{
    public interface ISzamlakFeldolgozasaModel
    {
        Ceg Ceg { get; }
        bool KimenoSzamlaFeldolgozas { get; }
        KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
        SzamlaSortableBindingList Szamlak { get; }
        bool KonyvelesGeneralva { get; set; }
        string ExportFajlNev { get; }
        bool ArbevetelBontvaFizetesiModSzerint { get; set; }
        bool HasznalKonyvelesbolAtvettFokszam { get; set; }
        List<GyujtoDbfRekord> GyujtoDbfRekordok { get; }
        List<FokszamDbfRekord> FokszamDbfRekordok { get; }
        void AtveszAdatokatKonyvelesbol(IDbfReaderService dbfReaderService);
        void FeltoltPartnerAdatok();
        /// <summary>
        /// ArbevetelBontvaFizetesiModSzerint and HasznalKonyvelesbolAtvettFokszam also exist as
        /// settable properties, while the third flag exists only as this parameter.
        /// </summary>
        void GeneralKonyveles(bool arbevetelBontvaFizetesiModSzerint, bool hasznalKonyvelesbolAtvettFokszam, bool afaMentesTetelekFeladasaAfaParameterekNelkul);
        void FrissitPartnerAdat(DataRow partner);
        void FrissitPartnerAdat(Szamla kivalasztottSzamla, DataRow partner);
        void FrissitFokonyviSzam(KontirTetel kontirTetel, DataRowView fokonyiSzam);
        void MentCsvbe(string utonal);
        bool KihagyasraJeloltMindenSzamla();
        bool VanNemKitoltottPartnerkod();
        bool ElterTartozikEsKovetelOldal();
        bool ElterAnalitikaEsKonyveles();
        void KerekitKeszpenzesSzamlak();
        void BetoltTesztSzamlak();
        /// <summary>
        /// Unlike the parameterless overload, this one takes file names, such as the string[] that
        /// the processing view's file dialog method returns, and gives back a list of strings.
        /// </summary>
        List<string> BetoltTesztSzamlak(string[] fajlNevek);
        void FeltoltSzamlak(CaldarelAdatSortableBindingList caldarelAdatok);
        void HozzadSzamlakhoz(Szamla szamla);
        bool KonyvelhetoCsakPenztarNaplora(Szamla szamla);
        void FeltoltFixPartnerkoddal();
        bool KontirozhatoSzamla();
        void FrissitCaldarelAdatokAllapotat();
        List<Szamla> LezartAfaIdoszakatoErintoSzamlakLekerese();
    }
}
