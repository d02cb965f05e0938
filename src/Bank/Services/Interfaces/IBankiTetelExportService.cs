/*
 * Declares one generator for each export layout, each turning the same bank items into that
 * layout's row list.
 */
using System.Collections.Generic;
using Konverter.Bank.Models;

namespace Konverter.Bank.Services.Interfaces
{
    public interface IBankiTetelExportService
    {
        List<BankiTetelExport1> BankiTetelExport1ListGeneralasa(List<BankiTetel> bankiTetelek);
        List<BankiTetelExport2> BankiTetelExport2ListGeneralasa(List<BankiTetel> bankiTetelek);
        List<BankiTetelExport3> BankiTetelExport3ListGeneralasa(List<BankiTetel> bankiTetelek);
    }
}
