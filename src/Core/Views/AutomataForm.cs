/*
 * Shows the automatic download log in a grid and passes button clicks to the presenter. The label
 * and menu calls are forwarded to the main form it was built with, which also serves as SzuloView.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;
using Konverter.Data.Entities;

namespace Konverter.Core.Views
{
    /// <summary>
    /// Log of the automatic downloads, newest first, with the start button.
    /// </summary>
    public partial class AutomataForm : Form, IAutomataView
    {
        private readonly KonverterForm foForm;

        public AutomataForm(KonverterForm foForm)
        {
            this.foForm = foForm;
            InitializeComponent();
            // Set after InitializeComponent so that only the four designer columns, bound by
            // property name, appear.
            dgvNaplo.AutoGenerateColumns = false;
        }

        public AutomataPresenter Presenter { get; set; }

        public IMainView SzuloView => foForm;

        /// <summary>
        /// Assigning a list rebinds the grid; there is no getter.
        /// </summary>
        public BindingList<AutomataLetoltesNaplo> AutomataLetoltesNaplobejegyzesek { set => dgvNaplo.DataSource = value; }

        public void ClearAutomataDownloadToolStripLabel()
        {
            foForm.ClearAutomataDonwloadToolStripLabel();
        }

        public void MenuEngedelyezese()
        {
            foForm.MenuEngedelyezese();
        }

        /// <summary>
        /// Presenter must be assigned before either button is clicked.
        /// </summary>
        private void BtnLetoltes_Click(object sender, EventArgs e) => Presenter.Letoltes();

        private void BtnKilepes_Click(object sender, EventArgs e) => Presenter.Kilepes();
    }
}
