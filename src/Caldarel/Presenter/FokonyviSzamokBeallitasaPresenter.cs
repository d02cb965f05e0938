/*
 * Edits a company's general-ledger account settings in a dialog and stores them back on the Ceg
 * entity. MegjelenitView disables the parent view, copies every account number and collector code
 * from the Ceg into the view, and shows the dialog. The view's Tovabb event, wired in the
 * constructor, does the reverse copy, saves through the database context, closes the dialog and
 * raises GeneralKonyvelesEvent. The view and the Ceg are held for the presenter's lifetime, so
 * edits made on the dialog land on the same Ceg instance that was displayed.
 */
using System;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Presenter
{
    /// <summary>
    /// It has no state beyond the view and entity it was built with. MegjelenitView must be called
    /// to show the dialog, and from then on the view's Tovabb event drives the rest.
    /// </summary>
    public class FokonyviSzamokBeallitasaPresenter
    {
        private readonly IFokonyviSzamokBeallitasaView _view;
        /// <summary>
        /// MegjelenitView reads this entity and Tovabb writes it. The changes become persistent
        /// only at the SaveChanges call in Tovabb.
        /// </summary>
        private readonly Ceg _ceg;

        /// <summary>
        /// Handlers receive arbevetelBontvaFizetesiModSzerint, hasznalKonyvelesbolAtvettFokszam and
        /// afaMentesTetelekFeladasaAfaParameterekNelkul in that order, each read from the view when
        /// Tovabb finishes.
        /// </summary>
        public delegate void GeneralKonyvelesEventHandler(bool arbevetelBontvaFizetesiModSzerint, bool hasznalKonyvelesbolAtvettFokszam, bool afaMentesTetelekFeladasaAfaParameterekNelkul);

        /// <summary>
        /// It is raised only at the end of Tovabb, after saving and closing, so handlers see
        /// settings that are already stored. No other path in this presenter raises it.
        /// </summary>
        public event GeneralKonyvelesEventHandler GeneralKonyvelesEvent;

        /// <summary>
        /// Subscribing Tovabb here ties each presenter instance to its view. Building a second
        /// presenter for the same view would attach a second handler, and the copy and save would
        /// run twice.
        /// </summary>
        public FokonyviSzamokBeallitasaPresenter(IFokonyviSzamokBeallitasaView view, Ceg ceg)
        {
            _view = view;
            _ceg = ceg;

            view.Tovabb += Tovabb;
        }

        /// <summary>
        /// The parent is disabled first so it cannot be used while the dialog is open, and Tovabb
        /// re-enables it. Both revenue groups are loaded no matter which split the user later
        /// chooses, so the dialog shows the stored values for either group.
        /// </summary>
        public void MegjelenitView()
        {
            _view.SzuloView?.Letilt();

            _view.HasznalKonyvelesbolAtvettFokszam = _ceg.AtvettVevoEsArbevetelFokonyviSzamlakHasznalata;
            _view.AfaMentesTetelekAfaParameterekNelkulChkChecked = _ceg.AfaMentesTetelekAfaParamterekNelkulKonyvelese;

            _view.BelfoldiVevokFtbanFokszam = _ceg.BelfoldiVevokFokszam;
            _view.BelfoldiVevokDevizabanFokszam = _ceg.BelfoldiVevokDevizabanFokszam;
            _view.KulfoldiVevokFtbanFokszam = _ceg.KulfoldiVevokForintbanFokszam;
            _view.KulfoldiVevokDevizabanFokszam = _ceg.KulfoldiVevokDevizabanFokszam;

            _view.FizetendoAfaFokszam = _ceg.FizetendoAfaFokszam;

            _view.PenztarFokszam = _ceg.PenztarFokszam_KSz;

            // This group has one account per payment method. Tovabb writes it back only when the
            // view's ArbevetelBontasaFizetesiModSzerint is true.
            _view.InkasszoFokszam = _ceg.InkasszoArbevetelFokszam;
            _view.AtutalasFokszam = _ceg.AtutalasArbevetelFokszam;
            _view.CsekkFokszam = _ceg.CsekkArbevetelFokszam;
            _view.KeszpenzFokszam = _ceg.KeszpenzArbevetelFokszam;
            _view.UtanvetFokszam = _ceg.UtanvetArbevetelFokszam;
            _view.HitelkartyaFokszam = _ceg.HitelkartyaArbevetelFokszam;
            _view.KompenzacioFokszam = _ceg.KompenzacioArbevetelFokszam;
            _view.EgyebFokszam = _ceg.EgyebArbevetelFokszam;
            _view.BankkartyaFokszam = _ceg.BankkartyaArbevetelFokszam;
            _view.HalasztottKeszpenzFokszam = _ceg.HalasztottKpArbevetelFokszam;
            _view.PayPalFokszam = _ceg.PayPalArbevetelFokszam;
            _view.SzepKartyaFokszam = _ceg.SzepKartyaArbevetelFokszam;
            _view.UtalvanyFokszam = _ceg.UtalvanyArbevetelFokszam;
            _view.BarionFokszam = _ceg.BarionArbevetelFokszam;
            _view.BarterFokszam = _ceg.BarterArbevetelFokszam;

            // This group holds the net revenue accounts, revenue collectors and VAT collector
            // codes for the 27, 18, 5 and 0 variants, plus the EU and third-country lines. Tovabb
            // writes it back only when ArbevetelBontasaFizetesiModSzerint is false.
            _view.BelfoldiErtekesites27NettoArbevetelFokszam = _ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam;
            _view.BelfoldiErtekesites18NettoArbevetelFokszam = _ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam;
            _view.BelfoldiErtekesites5NettoArbevetelFokszam = _ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam;
            _view.BelfoldiErtekesites0NettoArbevetelFokszam = _ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam;
            _view.BelfoldiErtekesites27Gyujto = _ceg.BelfoldiErtekesites27ArbevetelGyujto;
            _view.BelfoldiErtekesites27AfaGyujto = _ceg.BelfoldiErtekesites27AfaGyujtoKod;
            _view.BelfoldiErtekesites18Gyujto = _ceg.BelfoldiErtekesites18ArbevetelGyujto;
            _view.BelfoldiErtekesites18AfaGyujto = _ceg.BelfoldiErtekesites18AfaGyujtoKod;
            _view.BelfoldiErtekesites5Gyujto = _ceg.BelfoldiErtekesites5ArbevetelGyujto;
            _view.BelfoldiErtekesites5AfaGyujto = _ceg.BelfoldiErtekesites5AfaGyujtoKod;
            _view.BelfoldiErtekesites0Gyujto = _ceg.BelfoldiErtekesites0ArbevetelGyujto;
            _view.BelfoldiErtekesites0AfaGyujto = _ceg.BelfoldiErtekesites0AfaGyujtoKod;
            _view.EUErtekesitesNettoArbFokszam = _ceg.EUErtekesitesNettoArbevetelFokszam;
            _view.EUSzolgaltatasNettoArbFokszam = _ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam;
            _view.HarmadikOrszagbaErtekesitesNettoArbFokszam = _ceg.ExportErtekesitesNettoArbevetelFokszam;
            _view.HarmadikOrszagbaSzolgaltatasNettoArbFokszam = _ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam;

            _view.EUErtekesitesGyujto = _ceg.EUErtekesitesArbevetelGyujto;
            _view.EUSzolgaltatasGyujto = _ceg.EUSzolgaltatasNyujtasArbevetelGyujto;
            _view.HarmadikOrszagbaErtkesitesGyujto = _ceg.ExportErtekesitesArbevetelGyujto;
            _view.HarmadikOrszagbaSzolgaltatasGyujto = _ceg.ExportSzolgaltatasNyujtasArbevetelGyujto;
            _view.EUErtekesitesAfaGyujto = _ceg.EUErtekesitesAfaGyujtoKod;
            _view.EUSzolgaltatasAfaGyujto = _ceg.EUSzolgaltatasNyujtasAfaGyujtoKod;
            _view.HarmadikOrszagbaErtekesitesAfaGyujto = _ceg.ExportErtekesitesAfaGyujtoKod;
            _view.HarmadikOrszagbaSzolgaltatasAfaGyujto = _ceg.ExportSzolgaltatasNyujtasAfaGyujtoKod;

            // The dialog is shown only after every field above has been filled.
            _view.Megjelenit();
        }

        /// <summary>
        /// The two option flags, the four customer accounts, FizetendoAfaFokszam and
        /// PenztarFokszam_KSz are always copied back. Only one of the two revenue groups is copied,
        /// chosen by ArbevetelBontasaFizetesiModSzerint, and the other group keeps whatever value
        /// the Ceg already had, even if the user changed it on the dialog.
        /// </summary>
        private void Tovabb(object sender, EventArgs e)
        {
            _ceg.AtvettVevoEsArbevetelFokonyviSzamlakHasznalata = _view.HasznalKonyvelesbolAtvettFokszam;
            _ceg.AfaMentesTetelekAfaParamterekNelkulKonyvelese =
                _view.AfaMentesTetelekAfaParameterekNelkulChkChecked;

            _ceg.BelfoldiVevokFokszam = _view.BelfoldiVevokFtbanFokszam;
            _ceg.BelfoldiVevokDevizabanFokszam = _view.BelfoldiVevokDevizabanFokszam;
            _ceg.KulfoldiVevokForintbanFokszam = _view.KulfoldiVevokFtbanFokszam;
            _ceg.KulfoldiVevokDevizabanFokszam = _view.KulfoldiVevokDevizabanFokszam;

            _ceg.FizetendoAfaFokszam = _view.FizetendoAfaFokszam;

            _ceg.PenztarFokszam_KSz = _view.PenztarFokszam;

            // For example, with the split by payment method turned on, an edited CsekkFokszam is
            // stored but an edited BelfoldiErtekesites27Gyujto is dropped. With the split turned
            // off, the reverse happens.
            if (_view.ArbevetelBontasaFizetesiModSzerint)
            {
                _ceg.InkasszoArbevetelFokszam = _view.InkasszoFokszam;
                _ceg.AtutalasArbevetelFokszam = _view.AtutalasFokszam;
                _ceg.CsekkArbevetelFokszam = _view.CsekkFokszam;
                _ceg.KeszpenzArbevetelFokszam = _view.KeszpenzFokszam;
                _ceg.UtanvetArbevetelFokszam = _view.UtanvetFokszam;
                _ceg.HitelkartyaArbevetelFokszam = _view.HitelkartyaFokszam;
                _ceg.KompenzacioArbevetelFokszam = _view.KompenzacioFokszam;
                _ceg.EgyebArbevetelFokszam = _view.EgyebFokszam;
                _ceg.BankkartyaArbevetelFokszam = _view.BankkartyaFokszam;
                _ceg.HalasztottKpArbevetelFokszam = _view.HalasztottKeszpenzFokszam;
                _ceg.PayPalArbevetelFokszam = _view.PayPalFokszam;
                _ceg.SzepKartyaArbevetelFokszam = _view.SzepKartyaFokszam;
                _ceg.UtalvanyArbevetelFokszam = _view.UtalvanyFokszam;
                _ceg.BarionArbevetelFokszam = _view.BarionFokszam;
                _ceg.BarterArbevetelFokszam = _view.BarterFokszam;
            }
            else
            {
                _ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam = _view.BelfoldiErtekesites27NettoArbevetelFokszam;
                _ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam = _view.BelfoldiErtekesites18NettoArbevetelFokszam;
                _ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam = _view.BelfoldiErtekesites5NettoArbevetelFokszam;
                _ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam = _view.BelfoldiErtekesites0NettoArbevetelFokszam;

                _ceg.BelfoldiErtekesites27AfaGyujtoKod = _view.BelfoldiErtekesites27AfaGyujto;
                _ceg.BelfoldiErtekesites18AfaGyujtoKod = _view.BelfoldiErtekesites18AfaGyujto;
                _ceg.BelfoldiErtekesites5AfaGyujtoKod = _view.BelfoldiErtekesites5AfaGyujto;
                _ceg.BelfoldiErtekesites0AfaGyujtoKod = _view.BelfoldiErtekesites0AfaGyujto;

                _ceg.BelfoldiErtekesites27ArbevetelGyujto = _view.BelfoldiErtekesites27Gyujto;
                _ceg.BelfoldiErtekesites18ArbevetelGyujto = _view.BelfoldiErtekesites18Gyujto;
                _ceg.BelfoldiErtekesites5ArbevetelGyujto = _view.BelfoldiErtekesites5Gyujto;
                _ceg.BelfoldiErtekesites0ArbevetelGyujto = _view.BelfoldiErtekesites0Gyujto;

                _ceg.EUErtekesitesNettoArbevetelFokszam = _view.EUErtekesitesNettoArbFokszam;
                _ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam = _view.EUSzolgaltatasNettoArbFokszam;
                _ceg.ExportErtekesitesNettoArbevetelFokszam =
                    _view.HarmadikOrszagbaErtekesitesNettoArbFokszam;
                _ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam =
                    _view.HarmadikOrszagbaSzolgaltatasNettoArbFokszam;

                _ceg.EUErtekesitesArbevetelGyujto = _view.EUErtekesitesGyujto;
                _ceg.EUSzolgaltatasNyujtasArbevetelGyujto = _view.EUSzolgaltatasGyujto;
                _ceg.ExportErtekesitesArbevetelGyujto = _view.HarmadikOrszagbaErtkesitesGyujto;
                _ceg.ExportSzolgaltatasNyujtasArbevetelGyujto = _view.HarmadikOrszagbaSzolgaltatasGyujto;
                _ceg.EUErtekesitesAfaGyujtoKod = _view.EUErtekesitesAfaGyujto;
                _ceg.EUSzolgaltatasNyujtasAfaGyujtoKod = _view.EUSzolgaltatasAfaGyujto;
                _ceg.ExportErtekesitesAfaGyujtoKod = _view.HarmadikOrszagbaErtekesitesAfaGyujto;
                _ceg.ExportSzolgaltatasNyujtasAfaGyujtoKod = _view.HarmadikOrszagbaSzolgaltatasAfaGyujto;
            }

            // One SaveChanges persists all the assignments above. It runs before closing and
            // before the event, so an exception here leaves the dialog open and the parent
            // disabled, and no event is raised.
            KonverterDbContext.GetDb().SaveChanges();

            // This undoes the Letilt from MegjelenitView. The null-conditional skips the call when
            // the view has no parent.
            _view.SzuloView?.Engedelyez();
            _view.Bezar();

            // The flags are read from the view after Bezar, so handlers get the same two option
            // flags that Tovabb just saved plus the current split choice.
            GeneralKonyvelesEvent.Invoke(_view.ArbevetelBontasaFizetesiModSzerint,
                _view.HasznalKonyvelesbolAtvettFokszam,
                _view.AfaMentesTetelekAfaParameterekNelkulChkChecked);
        }
    }
}
