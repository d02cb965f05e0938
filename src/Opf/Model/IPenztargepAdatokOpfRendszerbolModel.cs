/*
 * Loads PenztargepAdat items for a date range, separates out their apSzam values, fills the
 * BindingList and posts the items. It reports the count of items to post and the count already
 * posted, and can save to CSV at a path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Konverter.Core.Models;
using Konverter.Data.Entities;
namespace Konverter.Opf.Model
{
    public interface IPenztargepAdatokOpfRendszerbolModel : IBaseModel
    {
        Ceg Ceg { get; }
        BindingList<PenztargepAdat> PenztargepAdatok { get; }
        int FeladottKonyvelesiTelekSzama { get; }
        string ExportFajlNev { get; }

        List<string> GetRogzitetlenApSzamok(List<PenztargepAdat> penztargepAdatok);
        List<PenztargepAdat> GetPenztargepAdatok(DateTime tol, DateTime ig);
        void FeltoltPenztargepAdatok(List<PenztargepAdat> penztargepAdatok, List<string> apSzamok);
        int FeladandoTelekSzama();
        (List<string>, List<string>) GetApSzamok(List<PenztargepAdat> penztargepAdatok);
        List<string> GetNaplok();
        /// <summary>
        /// Megállapítja hogy található-e a feladandó tételek között tárgyi adómentes tétel.
        /// </summary>
        /// <returns>Feladandó tételek között van-e tárgyi adómentes tétel.</returns>
        bool FeladasTartalmazTargyiAdomentesTetelt();
        void Feladas(bool kellTargyiAdomentesTeleknelAfaparameter);
        void FeladavaAllapotFrissitese();

        void MentCsvbe(string path);
    }
}
