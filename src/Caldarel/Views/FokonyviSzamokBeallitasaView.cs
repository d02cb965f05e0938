/*
 * A settings form for ledger account numbers whose rows are built at run time: the constructor
 * adds one labelled row per account to three table panels and files every text box in a dictionary
 * under the name of the property that reads and writes it. Each string property goes through a
 * private indexer keyed by its own nameof, so the row set up in the constructor and the property
 * stay linked by that name. The payment-mode check box enables exactly one of the first two
 * tables, and the Tovább button raises Tovabb for the subscriber to read the values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel.Views
{
    /// <summary>
    /// Ledger accounts of outgoing invoice posting. Revenue goes either by payment mode or by VAT
    /// rate and region; the check box chooses which group is in use.
    /// </summary>
    public partial class FokonyviSzamokBeallitasaView : Form, IFokonyviSzamokBeallitasaView
    {
        /// <summary>
        /// Maps a property name to the text box created for it by Sor; filled only in the
        /// constructor, so every property below needs a matching Sor call there or its accessor
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, TextBox> mezok = new Dictionary<string, TextBox>();
        /// <summary>
        /// Read by Sor when it creates each box, so it only affects rows added after it is set.
        /// </summary>
        private readonly bool afaGyujtoLathato;

        /// <param name="afaGyujtoLathato">False hides the VAT collector inputs.</param>
        public FokonyviSzamokBeallitasaView(bool afaGyujtoLathato)
        {
            // Must come before the Sor calls, which read the flag; InitializeComponent must also
            // run before them because it creates the table panels Sor adds to.
            this.afaGyujtoLathato = afaGyujtoLathato;
            InitializeComponent();
            // Payment-mode rows pass one name each, so each gets a caption and a single
            // always-visible box in column 1.
            Sor(tlpFizetesiMod, "Inkasszó", nameof(InkasszoFokszam));
            Sor(tlpFizetesiMod, "Átutalás", nameof(AtutalasFokszam));
            Sor(tlpFizetesiMod, "Csekk", nameof(CsekkFokszam));
            Sor(tlpFizetesiMod, "Készpénz", nameof(KeszpenzFokszam));
            Sor(tlpFizetesiMod, "Utánvét", nameof(UtanvetFokszam));
            Sor(tlpFizetesiMod, "Hitelkártya", nameof(HitelkartyaFokszam));
            Sor(tlpFizetesiMod, "Kompenzáció", nameof(KompenzacioFokszam));
            Sor(tlpFizetesiMod, "Egyéb", nameof(EgyebFokszam));
            Sor(tlpFizetesiMod, "Bankkártya", nameof(BankkartyaFokszam));
            Sor(tlpFizetesiMod, "Halasztott készpénz", nameof(HalasztottKeszpenzFokszam));
            Sor(tlpFizetesiMod, "PayPal", nameof(PayPalFokszam));
            Sor(tlpFizetesiMod, "SZÉP kártya", nameof(SzepKartyaFokszam));
            Sor(tlpFizetesiMod, "Utalvány", nameof(UtalvanyFokszam));
            Sor(tlpFizetesiMod, "Barion", nameof(BarionFokszam));
            Sor(tlpFizetesiMod, "Barter", nameof(BarterFokszam));
            // VAT-rate rows pass three names in the order account, collector, VAT collector,
            // filling columns 1 to 3 of the four-column table; the third box is the one hidden
            // when afaGyujtoLathato is false.
            Sor(tlpAfaKulcs, "Belföldi értékesítés 27%", nameof(BelfoldiErtekesites27NettoArbevetelFokszam), nameof(BelfoldiErtekesites27Gyujto), nameof(BelfoldiErtekesites27AfaGyujto));
            Sor(tlpAfaKulcs, "Belföldi értékesítés 18%", nameof(BelfoldiErtekesites18NettoArbevetelFokszam), nameof(BelfoldiErtekesites18Gyujto), nameof(BelfoldiErtekesites18AfaGyujto));
            Sor(tlpAfaKulcs, "Belföldi értékesítés 5%", nameof(BelfoldiErtekesites5NettoArbevetelFokszam), nameof(BelfoldiErtekesites5Gyujto), nameof(BelfoldiErtekesites5AfaGyujto));
            Sor(tlpAfaKulcs, "Belföldi értékesítés 0%", nameof(BelfoldiErtekesites0NettoArbevetelFokszam), nameof(BelfoldiErtekesites0Gyujto), nameof(BelfoldiErtekesites0AfaGyujto));
            Sor(tlpAfaKulcs, "EU termékértékesítés", nameof(EUErtekesitesNettoArbFokszam), nameof(EUErtekesitesGyujto), nameof(EUErtekesitesAfaGyujto));
            Sor(tlpAfaKulcs, "EU szolgáltatásnyújtás", nameof(EUSzolgaltatasNettoArbFokszam), nameof(EUSzolgaltatasGyujto), nameof(EUSzolgaltatasAfaGyujto));
            Sor(tlpAfaKulcs, "Harmadik országba értékesítés", nameof(HarmadikOrszagbaErtekesitesNettoArbFokszam), nameof(HarmadikOrszagbaErtkesitesGyujto), nameof(HarmadikOrszagbaErtekesitesAfaGyujto));
            Sor(tlpAfaKulcs, "Harmadik országba szolgáltatás", nameof(HarmadikOrszagbaSzolgaltatasNettoArbFokszam), nameof(HarmadikOrszagbaSzolgaltatasGyujto), nameof(HarmadikOrszagbaSzolgaltatasAfaGyujto));
            // These rows go to the third group, which the check box handler never disables.
            Sor(tlpEgyeb, "Belföldi vevők (Ft)", nameof(BelfoldiVevokFtbanFokszam));
            Sor(tlpEgyeb, "Belföldi vevők (deviza)", nameof(BelfoldiVevokDevizabanFokszam));
            Sor(tlpEgyeb, "Külföldi vevők (Ft)", nameof(KulfoldiVevokFtbanFokszam));
            Sor(tlpEgyeb, "Külföldi vevők (deviza)", nameof(KulfoldiVevokDevizabanFokszam));
            Sor(tlpEgyeb, "Fizetendő áfa", nameof(FizetendoAfaFokszam));
            Sor(tlpEgyeb, "Pénztár", nameof(PenztarFokszam));
            // Called once by hand so the enabled state matches the check box before the form is
            // shown; the check box starts unchecked, so the payment-mode table starts disabled and
            // the VAT-rate table enabled.
            ChkFizetesiMod_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the Tovább button with the form as sender; the form does not close or validate
        /// anything itself.
        /// </summary>
        public event EventHandler Tovabb;

        public IView SzuloView { get; set; }

        /// <summary>
        /// Shared accessor behind every string property: reading returns the box text, writing null
        /// stores an empty string, and a name not registered by Sor throws KeyNotFoundException.
        /// </summary>
        private string this[string nev]
        {
            get => mezok[nev].Text;
            set => mezok[nev].Text = value ?? string.Empty;
        }

        /// <summary>
        /// Each property passes its own name through nameof, the same key the constructor
        /// registered, so a rename done with refactoring tools updates both places at once.
        /// </summary>
        public string InkasszoFokszam { get => this[nameof(InkasszoFokszam)]; set => this[nameof(InkasszoFokszam)] = value; }
        public string AtutalasFokszam { get => this[nameof(AtutalasFokszam)]; set => this[nameof(AtutalasFokszam)] = value; }
        public string CsekkFokszam { get => this[nameof(CsekkFokszam)]; set => this[nameof(CsekkFokszam)] = value; }
        public string KeszpenzFokszam { get => this[nameof(KeszpenzFokszam)]; set => this[nameof(KeszpenzFokszam)] = value; }
        public string UtanvetFokszam { get => this[nameof(UtanvetFokszam)]; set => this[nameof(UtanvetFokszam)] = value; }
        public string HitelkartyaFokszam { get => this[nameof(HitelkartyaFokszam)]; set => this[nameof(HitelkartyaFokszam)] = value; }
        public string KompenzacioFokszam { get => this[nameof(KompenzacioFokszam)]; set => this[nameof(KompenzacioFokszam)] = value; }
        public string EgyebFokszam { get => this[nameof(EgyebFokszam)]; set => this[nameof(EgyebFokszam)] = value; }
        public string BankkartyaFokszam { get => this[nameof(BankkartyaFokszam)]; set => this[nameof(BankkartyaFokszam)] = value; }
        public string HalasztottKeszpenzFokszam { get => this[nameof(HalasztottKeszpenzFokszam)]; set => this[nameof(HalasztottKeszpenzFokszam)] = value; }
        public string PayPalFokszam { get => this[nameof(PayPalFokszam)]; set => this[nameof(PayPalFokszam)] = value; }
        public string SzepKartyaFokszam { get => this[nameof(SzepKartyaFokszam)]; set => this[nameof(SzepKartyaFokszam)] = value; }
        public string UtalvanyFokszam { get => this[nameof(UtalvanyFokszam)]; set => this[nameof(UtalvanyFokszam)] = value; }
        public string BarionFokszam { get => this[nameof(BarionFokszam)]; set => this[nameof(BarionFokszam)] = value; }
        public string BarterFokszam { get => this[nameof(BarterFokszam)]; set => this[nameof(BarterFokszam)] = value; }
        public string BelfoldiVevokFtbanFokszam { get => this[nameof(BelfoldiVevokFtbanFokszam)]; set => this[nameof(BelfoldiVevokFtbanFokszam)] = value; }
        public string BelfoldiVevokDevizabanFokszam { get => this[nameof(BelfoldiVevokDevizabanFokszam)]; set => this[nameof(BelfoldiVevokDevizabanFokszam)] = value; }
        public string KulfoldiVevokFtbanFokszam { get => this[nameof(KulfoldiVevokFtbanFokszam)]; set => this[nameof(KulfoldiVevokFtbanFokszam)] = value; }
        public string KulfoldiVevokDevizabanFokszam { get => this[nameof(KulfoldiVevokDevizabanFokszam)]; set => this[nameof(KulfoldiVevokDevizabanFokszam)] = value; }
        public string FizetendoAfaFokszam { get => this[nameof(FizetendoAfaFokszam)]; set => this[nameof(FizetendoAfaFokszam)] = value; }
        public string PenztarFokszam { get => this[nameof(PenztarFokszam)]; set => this[nameof(PenztarFokszam)] = value; }
        /// <summary>
        /// These properties read their boxes even while the VAT-rate table is disabled, so values
        /// from the group not in use are still returned.
        /// </summary>
        public string BelfoldiErtekesites27NettoArbevetelFokszam { get => this[nameof(BelfoldiErtekesites27NettoArbevetelFokszam)]; set => this[nameof(BelfoldiErtekesites27NettoArbevetelFokszam)] = value; }
        public string BelfoldiErtekesites18NettoArbevetelFokszam { get => this[nameof(BelfoldiErtekesites18NettoArbevetelFokszam)]; set => this[nameof(BelfoldiErtekesites18NettoArbevetelFokszam)] = value; }
        public string BelfoldiErtekesites5NettoArbevetelFokszam { get => this[nameof(BelfoldiErtekesites5NettoArbevetelFokszam)]; set => this[nameof(BelfoldiErtekesites5NettoArbevetelFokszam)] = value; }
        public string BelfoldiErtekesites0NettoArbevetelFokszam { get => this[nameof(BelfoldiErtekesites0NettoArbevetelFokszam)]; set => this[nameof(BelfoldiErtekesites0NettoArbevetelFokszam)] = value; }
        public string BelfoldiErtekesites27AfaGyujto { get => this[nameof(BelfoldiErtekesites27AfaGyujto)]; set => this[nameof(BelfoldiErtekesites27AfaGyujto)] = value; }
        public string BelfoldiErtekesites18AfaGyujto { get => this[nameof(BelfoldiErtekesites18AfaGyujto)]; set => this[nameof(BelfoldiErtekesites18AfaGyujto)] = value; }
        public string BelfoldiErtekesites5AfaGyujto { get => this[nameof(BelfoldiErtekesites5AfaGyujto)]; set => this[nameof(BelfoldiErtekesites5AfaGyujto)] = value; }
        public string BelfoldiErtekesites0AfaGyujto { get => this[nameof(BelfoldiErtekesites0AfaGyujto)]; set => this[nameof(BelfoldiErtekesites0AfaGyujto)] = value; }
        public string BelfoldiErtekesites27Gyujto { get => this[nameof(BelfoldiErtekesites27Gyujto)]; set => this[nameof(BelfoldiErtekesites27Gyujto)] = value; }
        public string BelfoldiErtekesites18Gyujto { get => this[nameof(BelfoldiErtekesites18Gyujto)]; set => this[nameof(BelfoldiErtekesites18Gyujto)] = value; }
        public string BelfoldiErtekesites5Gyujto { get => this[nameof(BelfoldiErtekesites5Gyujto)]; set => this[nameof(BelfoldiErtekesites5Gyujto)] = value; }
        public string BelfoldiErtekesites0Gyujto { get => this[nameof(BelfoldiErtekesites0Gyujto)]; set => this[nameof(BelfoldiErtekesites0Gyujto)] = value; }
        public string EUErtekesitesNettoArbFokszam { get => this[nameof(EUErtekesitesNettoArbFokszam)]; set => this[nameof(EUErtekesitesNettoArbFokszam)] = value; }
        public string EUSzolgaltatasNettoArbFokszam { get => this[nameof(EUSzolgaltatasNettoArbFokszam)]; set => this[nameof(EUSzolgaltatasNettoArbFokszam)] = value; }
        public string HarmadikOrszagbaErtekesitesNettoArbFokszam { get => this[nameof(HarmadikOrszagbaErtekesitesNettoArbFokszam)]; set => this[nameof(HarmadikOrszagbaErtekesitesNettoArbFokszam)] = value; }
        public string HarmadikOrszagbaSzolgaltatasNettoArbFokszam { get => this[nameof(HarmadikOrszagbaSzolgaltatasNettoArbFokszam)]; set => this[nameof(HarmadikOrszagbaSzolgaltatasNettoArbFokszam)] = value; }
        public string EUErtekesitesAfaGyujto { get => this[nameof(EUErtekesitesAfaGyujto)]; set => this[nameof(EUErtekesitesAfaGyujto)] = value; }
        public string EUSzolgaltatasAfaGyujto { get => this[nameof(EUSzolgaltatasAfaGyujto)]; set => this[nameof(EUSzolgaltatasAfaGyujto)] = value; }
        public string HarmadikOrszagbaErtekesitesAfaGyujto { get => this[nameof(HarmadikOrszagbaErtekesitesAfaGyujto)]; set => this[nameof(HarmadikOrszagbaErtekesitesAfaGyujto)] = value; }
        public string HarmadikOrszagbaSzolgaltatasAfaGyujto { get => this[nameof(HarmadikOrszagbaSzolgaltatasAfaGyujto)]; set => this[nameof(HarmadikOrszagbaSzolgaltatasAfaGyujto)] = value; }
        public string EUErtekesitesGyujto { get => this[nameof(EUErtekesitesGyujto)]; set => this[nameof(EUErtekesitesGyujto)] = value; }
        public string EUSzolgaltatasGyujto { get => this[nameof(EUSzolgaltatasGyujto)]; set => this[nameof(EUSzolgaltatasGyujto)] = value; }
        /// <summary>
        /// The key here is this property's own name, which is also what the constructor passes for
        /// the third-country sales collector row, so the two match as written.
        /// </summary>
        public string HarmadikOrszagbaErtkesitesGyujto { get => this[nameof(HarmadikOrszagbaErtkesitesGyujto)]; set => this[nameof(HarmadikOrszagbaErtkesitesGyujto)] = value; }
        public string HarmadikOrszagbaSzolgaltatasGyujto { get => this[nameof(HarmadikOrszagbaSzolgaltatasGyujto)]; set => this[nameof(HarmadikOrszagbaSzolgaltatasGyujto)] = value; }

        /// <summary>
        /// Read-only: the view offers no setter, so this check box can only be changed by the user.
        /// </summary>
        public bool ArbevetelBontasaFizetesiModSzerint => chkFizetesiMod.Checked;
        /// <summary>
        /// Unlike the payment-mode check box, these two can be set from outside and have no handler
        /// here, so changing them alters no layout.
        /// </summary>
        public bool HasznalKonyvelesbolAtvettFokszam { get => chkAtvettFokszam.Checked; set => chkAtvettFokszam.Checked = value; }
        public bool AfaMentesTetelekAfaParameterekNelkulChkChecked { get => chkAfaMentes.Checked; set => chkAfaMentes.Checked = value; }

        /// <summary>
        /// Disabling the form blocks all input, including the Tovább button, until Engedelyez is
        /// called.
        /// </summary>
        public void Letilt() => Enabled = false;

        public void Engedelyez() => Enabled = true;

        /// <summary>
        /// MdiParent is set before Show so the form opens inside the Program.FoForm window.
        /// </summary>
        public void Megjelenit()
        {
            MdiParent = Program.FoForm;
            Show();
        }

        public void Bezar() => Close();

        /// <summary>
        /// One row of a group: a caption and a text box per given field (account, collector, VAT collector).
        /// </summary>
        private void Sor(TableLayoutPanel tabla, string felirat, params string[] nevek)
        {
            // RowCount++ returns the old count, so the new row index is the next free row: on a
            // new table with RowCount 0 the first call uses row 0 and leaves RowCount at 1, the
            // second uses row 1, and so on.
            int sor = tabla.RowCount++;
            // The caption always goes in column 0; text boxes follow from column 1.
            tabla.Controls.Add(new Label { Text = felirat, AutoSize = true, Anchor = AnchorStyles.Left }, 0, sor);
            for (int i = 0; i < nevek.Length; i++)
            {
                // Boxes 0 and 1 are always visible; box 2 is shown only when afaGyujtoLathato is
                // true. For a three-name row with the flag false, i = 2 gives false || false, so
                // the VAT collector box is created and registered but hidden. MaxLength 8 stops
                // typing past eight characters.
                var mezo = new TextBox { Width = 80, MaxLength = 8, Visible = i < 2 || afaGyujtoLathato };
                // Indexer assignment, so a name passed twice would replace the earlier entry,
                // leaving the first box on screen but unreachable through the properties.
                mezok[nevek[i]] = mezo;
                tabla.Controls.Add(mezo, i + 1, sor);
            }
        }

        /// <summary>
        /// Keeps exactly one of the two revenue tables enabled: checked enables the payment-mode
        /// table and disables the VAT-rate table, unchecked does the reverse. Disabled boxes keep
        /// their text.
        /// </summary>
        private void ChkFizetesiMod_CheckedChanged(object sender, EventArgs e)
        {
            tlpFizetesiMod.Enabled = chkFizetesiMod.Checked;
            tlpAfaKulcs.Enabled = !chkFizetesiMod.Checked;
        }

        /// <summary>
        /// Forwards the click only; nothing is validated or closed here.
        /// </summary>
        private void BtnTovabb_Click(object sender, EventArgs e) => Tovabb?.Invoke(this, e);
    }
}
