/*
 * Describes the view of BankiTetelekBeolvasasaPresenter. The presenter writes a BankImportTipus
 * into each radio-button tag setter and can restore the last used format and text mode. It then
 * reads back the chosen import type, text mode, date range, selected files and item order. Show
 * and Close open and dismiss the view, and BankszamlaszamKivalasztasa asks for one string out of a
 * list.
 */
using Konverter.Bank.Models;
using Konverter.Bank.Presenters;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Konverter.Bank.Views.Interfaces
{
    public interface IBankiTetelekBeolvasasaView
    {
        BankiTetelekBeolvasasaPresenter Presenter { get; set; }
        BankImportTipus KivalasztottBankImportTipus { get; }
        BankiSzovegKepzesMod KivalasztottSzovegKepzesMod { get; }     

        /// <summary>
        /// All 36 tag setters are set-only. The only member that returns a BankImportTipus is
        /// KivalasztottBankImportTipus.
        /// </summary>
        BankImportTipus BarionRbtnTag { set; }
        BankImportTipus BinxCsvRbtnTag { set; }
        BankImportTipus CibXlsRbtnTag { set; }
        BankImportTipus CibBusinessOnlineCsvRbtnTag { set; }
        BankImportTipus RbtnCibBusinessTerminalXlsTag { set; }
        BankImportTipus CibInternetbankXlsRbtnTag { set; }
        BankImportTipus Erste1RbtnTag { set; }
        BankImportTipus Erste2RbtnTag { set; }
        BankImportTipus ErsteGeorgeRbtnTag { set; }
        BankImportTipus GranitBankXmlRbtnTag { set; }
        BankImportTipus KhXlsRbtnTag { set; }
        BankImportTipus KhElectraRbtnTag { set; }
        BankImportTipus KhWebElectraCsvRbtnCsvTag { set; }
        BankImportTipus KinizsiBankRbtnTag { set; }
        BankImportTipus MagnetXlsRbtnTag { set; }
        BankImportTipus MagyarAllamkincstarCsvRbtnTag { set; }
        BankImportTipus BudapestBankTerminalCsvRbtnTag { set; }
        BankImportTipus MkbCsvRbtnTag { set; }
        BankImportTipus MkbStmRbtnTag { set; }
        BankImportTipus BudapestBankCsvRbtnTag { set; }
        BankImportTipus TakarekbankStmRbtnTag { set; }
        BankImportTipus OberbankStaRbtnTag { set; }
        BankImportTipus OszfCsvRbtnTag { set; }
        BankImportTipus OtpXlsRbtnTag { set; }
        BankImportTipus OtpInternetBankXlsxRbtnTag { set; }
        BankImportTipus OtpCsvRbtmTag { set; }
        BankImportTipus PolgariBankXmlRbtnTag { set; }
        BankImportTipus RaiffeisenCsvRbtnTag { set; }
        BankImportTipus RaiffeisenMyRaiffeisenRbtmCsv { set; }
        BankImportTipus RaiffeisenElectraXmlRbtnTag { set; }
        BankImportTipus TransferwiseRbtnTag { set; }
        BankImportTipus UniCreditCamRbtnTag { set; }
        BankImportTipus UniCreditSpectraNetCsvRbtnTag { set; }
        BankImportTipus RevolutCsvRdoRbtnTag { set; }
        BankImportTipus IBanFirstCsvRbtnTag { set; }
        BankImportTipus PayPalCsvRbtnTag { set; }
        /// <summary>
        /// Two independent DateTime getters. Any check that the first date is not after the second
        /// is up to the caller.
        /// </summary>
        DateTime TolDtpValue { get; }
        DateTime IgDtpValue { get; }

        List<string> KivalasztottFajlok { get; }
        TetelSorrend TetelSorrend { get; }
        void Show();
        /// <summary>
        /// Takes a BankImportFormatum, which is a different enum from the BankImportTipus used by
        /// the tag setters and the getter, so the caller maps between the two.
        /// </summary>
        void UtoljaraHasznaltBankImportTipusBeallitasa(BankImportFormatum utoljaraHasznaltBankImport);
        void UtoljaraHasznaltSzovegKepzesModBeallitasa(BankiSzovegKepzesMod utoljaraHasznaltSzovegKepzesMod);
        /// <summary>
        /// Takes a list of strings and returns the one that is picked.
        /// </summary>
        string BankszamlaszamKivalasztasa(List<string> list);
        void Close();
    }
}
