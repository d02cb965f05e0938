/*
 * Shows one invoice as fixed-width text in a read-only monospace text box. FrissitSzamlakep
 * rebuilds the whole text in a StringBuilder on every call, writing in this order: header and
 * dates, a block per party through Partner, a table of items, the totals per VAT key and a grand
 * total, with one more line in HUF for foreign currency. Column widths in the header strings match
 * those in the row strings, so the table lines up in the fixed-width font.
 */
using System.Text;
using System.Windows.Forms;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// The invoice image as plain text: header, parties, lines and VAT summary.
    /// </summary>
    public partial class SzamlakepView : Form, ISzamlakepView
    {
        public SzamlakepView()
        {
            InitializeComponent();
        }

        public IView SzuloView { get; set; }

        public void FrissitSzamlakep(Szamla szamla)
        {
            // A null invoice empties the box, so no earlier invoice stays on screen.
            if (szamla == null)
            {
                tbxSzamlakep.Clear();
                return;
            }
            var sb = new StringBuilder();
            sb.AppendLine($"SZÁMLA  {szamla.Sorszam}  ({szamla.SzamlaTipus})");
            // The reference line appears only when a previous invoice number is present.
            if (!string.IsNullOrEmpty(szamla.ElozmenySzamlaSorszama))
                sb.AppendLine($"Előzmény számla: {szamla.ElozmenySzamlaSorszama}");
            sb.AppendLine($"Kibocsátás: {szamla.KibocsatasDatuma:yyyy.MM.dd}   Teljesítés: {szamla.TeljesitesDatuma:yyyy.MM.dd}   Fizetési határidő: {szamla.FizetesiHatarido:yyyy.MM.dd}");
            sb.AppendLine($"Fizetési mód: {szamla.FizetesiMod}   Pénznem: {szamla.Devizanem}   Árfolyam: {szamla.Arfolyam}");
            sb.AppendLine();
            Partner("Eladó", szamla.Szallito, sb);
            Partner("Vevő", szamla.Vevo, sb);
            // Negative widths align left and positive widths align right; the widths 40, 12, 8, 14
            // and 14 match the item line below. Values longer than their width are not cut, so
            // they push the later columns to the right.
            sb.AppendLine($"{"Megnevezés",-40}{"Mennyiség",12} {"Egység",-8}{"Egységár",14}{"Összeg",14} Áfa");
            // The quantity uses "0.##", so 3 prints as "3" and 2.5 as "2.5"; prices use N2 with
            // the current culture's separators.
            foreach (var tetel in szamla.Tetelek)
                sb.AppendLine($"{tetel.Megnevezes,-40}{tetel.Mennyiseg,12:0.##} {tetel.Mertekegyseg,-8}{tetel.Egysegar,14:N2}{tetel.Osszeg,14:N2} {tetel.Adomertek}{(tetel.Eloleg ? " (előleg)" : "")}");
            sb.AppendLine();
            sb.AppendLine($"{"Áfakulcs",-12}{"Nettó",16}{"Áfa",16}{"Bruttó",16}");
            // One line per VAT key, in the order the summary is enumerated.
            foreach (var sor in szamla.Osszesito)
                sb.AppendLine($"{sor.Key,-12}{sor.Value.Netto,16:N2}{sor.Value.Afa,16:N2}{sor.Value.Brutto,16:N2}");
            sb.AppendLine($"{"Összesen",-12}{szamla.NettoOsszesen,16:N2}{szamla.AfaOsszesen,16:N2}{szamla.BruttoOsszesen,16:N2} {szamla.Devizanem}");
            // The comparison is exact and case-sensitive, so any other value, including an empty
            // one, also gets the forint line.
            if (szamla.Devizanem != "HUF")
                sb.AppendLine($"{"Forintban",-12}{szamla.NettoHufOsszesen,16:N2}{szamla.AfaHufOsszesen,16:N2}{szamla.BruttoHufOsszesen,16:N2} HUF");
            tbxSzamlakep.Text = sb.ToString();
        }

        /// <summary>
        /// Writes nothing, not even the blank line, when the party is missing.
        /// </summary>
        private static void Partner(string szerep, Partner partner, StringBuilder sb)
        {
            if (partner == null) return;
            sb.AppendLine($"{szerep}: {partner.Nev}");
            sb.AppendLine($"  Cím: {partner.Cim}");
            sb.AppendLine($"  Adószám: {partner.Adoszam}   Közösségi adószám: {partner.KozossegiAdoszam}");
            sb.AppendLine();
        }

        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        public void Megjelenit()
        {
            MdiParent = Program.FoForm;
            Show();
        }

        /// <summary>
        /// Closes directly, without the close confirmation that the download form routes through
        /// its presenter.
        /// </summary>
        public void Bezar() => Close();
    }
}
