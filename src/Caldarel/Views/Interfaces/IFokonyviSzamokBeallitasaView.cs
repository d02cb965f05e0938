/*
 * A settings form of ledger account numbers, all held as strings, that raises only Tovabb. Besides
 * the account fields it carries the three flags that the processing model's GeneralKonyveles
 * takes.
 */
using System;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IFokonyviSzamokBeallitasaView : IView
    {
        event EventHandler Tovabb;
        /// <summary>
        /// One string per FizetesModok member, fifteen in all, each named after its member.
        /// </summary>
        string InkasszoFokszam { get; set; }
        string AtutalasFokszam { get; set; }
        string CsekkFokszam { get; set; }
        string KeszpenzFokszam { get; set; }
        string UtanvetFokszam { get; set; }
        string HitelkartyaFokszam { get; set; }
        string KompenzacioFokszam { get; set; }
        string EgyebFokszam { get; set; }
        string BankkartyaFokszam { get; set; }
        string HalasztottKeszpenzFokszam { get; set; }
        string PayPalFokszam { get; set; }
        string SzepKartyaFokszam { get; set; }
        string UtalvanyFokszam { get; set; }
        string BarionFokszam { get; set; }
        string BarterFokszam { get; set; }
        string BelfoldiVevokFtbanFokszam { get; set; }
        string BelfoldiVevokDevizabanFokszam { get; set; }
        string KulfoldiVevokFtbanFokszam { get; set; }
        string KulfoldiVevokDevizabanFokszam { get; set; }
        string FizetendoAfaFokszam { get; set; }
        string PenztarFokszam { get; set; }
        /// <summary>
        /// The domestic sales fields come in three groups of four, one field per rate: 27, 18, 5
        /// and 0. These are the same texts that some AfaKod Description attributes carry.
        /// </summary>
        string BelfoldiErtekesites27NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites18NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites5NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites0NettoArbevetelFokszam { get; set; }
        string BelfoldiErtekesites27AfaGyujto { get; set; }
        string BelfoldiErtekesites18AfaGyujto { get; set; }
        string BelfoldiErtekesites5AfaGyujto { get; set; }
        string BelfoldiErtekesites0AfaGyujto { get; set; }
        string BelfoldiErtekesites27Gyujto { get; set; }
        string BelfoldiErtekesites18Gyujto { get; set; }
        string BelfoldiErtekesites5Gyujto { get; set; }
        string BelfoldiErtekesites0Gyujto { get; set; }
        /// <summary>
        /// The foreign fields cross EU and third-country with sales and services, and this set
        /// repeats for the NettoArb, AfaGyujto and Gyujto groups, giving twelve fields.
        /// </summary>
        string EUErtekesitesNettoArbFokszam { get; set; }
        string EUSzolgaltatasNettoArbFokszam { get; set; }
        string HarmadikOrszagbaErtekesitesNettoArbFokszam { get; set; }
        string HarmadikOrszagbaSzolgaltatasNettoArbFokszam { get; set; }
        string EUErtekesitesAfaGyujto { get; set; }
        string EUSzolgaltatasAfaGyujto { get; set; }
        string HarmadikOrszagbaErtekesitesAfaGyujto { get; set; }
        string HarmadikOrszagbaSzolgaltatasAfaGyujto { get; set; }
        string EUErtekesitesGyujto { get; set; }
        string EUSzolgaltatasGyujto { get; set; }
        string HarmadikOrszagbaErtkesitesGyujto { get; set; }
        string HarmadikOrszagbaSzolgaltatasGyujto { get; set; }
        /// <summary>
        /// ArbevetelBontasaFizetesiModSzerint can only be read here, while the other two flags are
        /// read-write.
        /// </summary>
        bool ArbevetelBontasaFizetesiModSzerint { get; }
        bool HasznalKonyvelesbolAtvettFokszam { get; set; }
        bool AfaMentesTetelekAfaParameterekNelkulChkChecked { get; set; }
    }
}
