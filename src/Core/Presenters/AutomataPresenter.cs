/*
 * Connects the automatic-download log view to its model. The constructor registers itself with the
 * view, subscribes UpdateGrid to the worker singleton's CompletedEvent so every finished run
 * reloads the log, and loads the entries. Kilepes must run to unsubscribe; otherwise the singleton
 * keeps calling into this presenter after the view closes. ViewMegjelenitese binds the list and
 * then offers pruning, and Letoltes starts the worker after a confirmation unless it is already
 * running.
 */
namespace Konverter.Core.Presenters
{
    using Konverter.Core.Models;
    using Konverter.Core.Services.Interfaces;
    using Konverter.Core.Views.Interfaces;

    public class AutomataPresenter
    {
        private readonly IAutomataView _view;
        private readonly IAutomataModel _model;
        private readonly IDialogService _dialogService;

        public AutomataPresenter(
            IAutomataView view,
            IAutomataModel model,
            IDialogService dialogService)
        {
            this._view = view;
            this._model = model;
            this._dialogService = dialogService;
            view.Presenter = this;

            view.ClearAutomataDownloadToolStripLabel();

            AutomataLetoltesWorker.Instance.CompletedEvent += UpdateGrid;
            model.AutomataNaplobejegyzesekBetoltese();
        }

        public void ViewMegjelenitese()
        {
            // The view receives the model's own list instance. Later reloads refill that instance,
            // so the grid needs no rebinding.
            _view.AutomataLetoltesNaplobejegyzesek = _model.AutomataLetoltesNaplobejegyzesekLekerese();
            _view.Show();

            // Pruning is offered only while the worker is idle and the entry count is above the
            // model's threshold.
            if (!_model.AutomataNaplobejegyzesekTorolhetok)
            {
                return;
            }

            if (_dialogService.QuestionMsgBoxMegjelenitese("Törli a régi naplóbejegyzéseket?", true, false))
            {
                // The reload that follows makes the bound list drop the deleted rows.
                _model.AutomataNaplobejegyzesekTorlese();
                _model.AutomataNaplobejegyzesekBetoltese();
            }
        }

        public void Kilepes()
        {
            AutomataLetoltesWorker.Instance.CompletedEvent -= UpdateGrid;
            _view.ClearAutomataDownloadToolStripLabel();
            _view.MenuEngedelyezese();
            _view.Close();
        }

        public void Letoltes()
        {
            // A second start is refused while a run is in progress.
            if (_model.AutomataLetoltesWokerFut)
            {
                this._dialogService.WarningMsgBoxMegjelenitese("Automatikus letöltés folyamatban!");
                return;
            }

            var uzenet = "Az automatikus letöltés elindításával nem tud a letöltés ideje alatt pénztár adatokat feladni, cégeket törölni vagy módosítani. Elindítja az automatikus letöltést?";

            if (this._dialogService.QuestionMsgBoxMegjelenitese(uzenet, true, false))
            {
                this._model.AutomataLetoltesWorkerFutattasa();
            }
        }

        /// <summary>
        /// Refills the bound log list each time the worker reports a finished run.
        /// </summary>
        private void UpdateGrid()
        {
            this._model.AutomataNaplobejegyzesekBetoltese();
        }
    }
}
