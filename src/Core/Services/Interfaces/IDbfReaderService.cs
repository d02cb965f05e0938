/*
 * Reads DBF files into typed records and converts record lists into DataTables. Each Beolvasasa
 * method takes a path, and the Konvertalasa methods take the lists those readers return, so
 * reading comes before converting.
 */
using System.Collections.Generic;
using System.Data;
using Konverter.Core.Models.Dbf;
using Konverter.Bank.Dtos;
using Konverter.Data.Entities;

namespace Konverter.Core.Services.Interfaces
{
    public interface IDbfReaderService
    {
        List<PartnerDbfRekord> VevoDbfBeolvasasa(string utvonal);
        List<PartnerDbfRekord> SzallDbfBeolvasasa(string utvonal);
        List<SzamlaDto> ForintosKimenoSzamlakBeolvasasaPenzugyiTeljesitesekkel(string utvonal);
        List<SzamlaDto> ForintosBejovoSzamlakBeolvasasaPenzugyiTeljesitesekkel(string utvonal); 
        /// <summary>
        /// Fokszam, Gyujto and Partner lists each have their own converter. The VevoDbf and
        /// SzallDbf readers both return PartnerDbfRekord lists, so either result can go to
        /// PartnerDbfRekordokKonvertalasa.
        /// </summary>
        DataTable FokszamDbfRekordokKonvertalasa(List<FokszamDbfRekord> fokszamDbfRekordok);
        DataTable GyujtoDbfRekordokKonvertalasa(List<GyujtoDbfRekord> gyujtoDbfRekordok);
        DataTable PartnerDbfRekordokKonvertalasa(List<PartnerDbfRekord> partnerDbfRekordok);

        SorszamDbfRekord SorszamDbfBeolvasasa(string utvonal);
        List<NaploDbfRekord> NaploDbfRekordBeolvasasa(string utonval);
        List<FokszamDbfRekord> FokszamDbfBeolvasasa(string utvonal);
        List<GyujtoDbfRekord> GyujtoDbfBeolvasasa(string utvonal);
    }
}
