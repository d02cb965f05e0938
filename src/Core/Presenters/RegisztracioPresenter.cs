/*
 * Runs online program activation. It asks for a password, generates a registration code from the
 * view's company name and tax number plus the release year and version, and sends a request
 * through the online service. The returned activation code is accepted only if the code generator
 * validates it; in that case the code is saved, the view updates its registered-user data and
 * enables its menu, and the view is closed. Every outcome ends with the cursor reset and the view
 * re-enabled.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Konverter.Core.Models;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Views.Interfaces;
using log4net;

namespace Konverter.Core.Presenters
{
    public class RegisztracioPresenter
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IRegisztracioView _view;
        private readonly IDialogService _diaglogService;
        private readonly IOnlineKodigenylesService _onlineKodigenylesService;
        private readonly IRendszerInfoService _rendszerInformacioService;
        private readonly IRegisztraciosKodGeneraloService _regisztraciosKodGeneraloService;
        private readonly IFajlService _fajlService;
        private readonly IProgramInfoService _programInfoService;

        public RegisztracioPresenter(IRegisztracioView view, IDialogService diaglogService, IFajlService fajlService, IProgramInfoService programInfoService, IOnlineKodigenylesService onlineKodigenylesService,
            IRendszerInfoService rendszerInformacioService, IRegisztraciosKodGeneraloService regisztraciosKodGeneraloService)
        {
            _view = view;
            _diaglogService = diaglogService;
            _fajlService = fajlService;
            _programInfoService = programInfoService;
            _onlineKodigenylesService = onlineKodigenylesService;
            _rendszerInformacioService = rendszerInformacioService;
            _regisztraciosKodGeneraloService = regisztraciosKodGeneraloService;
            // Gives the view a back-reference to this presenter, which is set as soon as
            // construction finishes.
            _view.Presenter = this;
        }

        public void ViewMegjelenitese()
        {
            _view.Show();
        }

        public async Task OnlineKodigenylesAsync()
        {
            try
            {
                string jelszo = _diaglogService.OnlineAktivaloKodIgenylesDialogMegjelenitese();

                // An empty or cancelled password ends the method quietly; the finally block still
                // runs and re-enables the view.
                if (string.IsNullOrEmpty(jelszo)) return;

                // The view stays disabled while the request is in flight. The finally block
                // restores it and the cursor on every path, including exceptions.
                _view.Enabled = false;
                _diaglogService.WaitCursorBeallitasa();
                var regisztraciosKod = _regisztraciosKodGeneraloService.KodGeneralasa(_view.Cegnev, _view.Adoszam, _programInfoService.ProgramKiadasEv.ToString(), _view.ProgramVerzio);
                OnlineRegisztracioRequest requestObject = OnlineRegisztracioRequestLetrehozasa(jelszo, regisztraciosKod);

                OnlineRegisztracioResponse onlineRequestValasza = await _onlineKodigenylesService.KodIgenylesAsync(requestObject);

                // Only a code that passes the generator's own check is saved; if it fails, an
                // error is shown and the view stays open for another attempt.
                if (_regisztraciosKodGeneraloService.AktivaloKodEllenorzese(onlineRequestValasza.AktivaloKod))
                {
                    _view.RegisztraltFelhasznaloAdatainakFrissitese();
                    _fajlService.AktivaloKodMentese(onlineRequestValasza.AktivaloKod);
                    // The cursor is reset before the success message so the message box does not
                    // appear under the wait cursor.
                    _diaglogService.DefaultCursorBeallitasa();
                    _diaglogService.InformationMsgBoxMegjelenitese("Sikeres program aktiválás!");
                    _view.MenuEngedelyezese();
                    _view.Close();
                }
                else
                {
                    _diaglogService.ErrorMsgBoxMegjelenitese("Sikertelen on-line aktiválás!");
                }
            }
            catch (Exception hiba)
            {
                _log.Error("Sikertelen on-line aktiválás!", hiba);
                _diaglogService.ErrorMsgBoxMegjelenitese("Sikertelen on-line aktiválás!");
            }
            finally
            {
                _diaglogService.DefaultCursorBeallitasa();
                _view.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the request from view and system data and stamps it with local time. Substring(0,
        /// 8) keeps the first eight characters of the tax number, so "12345678-2-42" becomes
        /// "12345678". A value shorter than eight characters throws ArgumentOutOfRangeException,
        /// which the caller's catch turns into the generic failure message.
        /// </summary>
        private OnlineRegisztracioRequest OnlineRegisztracioRequestLetrehozasa(string jelszo, string regisztraciosKod)
        {
            return new OnlineRegisztracioRequest
            {
                KodGeneralasIdopontja = DateTime.Now,
                Cegnev = _view.Cegnev,
                Adotorzsszam = _view.Adoszam.Substring(0, 8),
                Jelszo = jelszo,
                RegisztraciosKod = regisztraciosKod,
                Gepnev = _rendszerInformacioService.Gepnev,
                OsFelhasznalonev = _rendszerInformacioService.OsFelhasznalonev,
                OsVerzio = _rendszerInformacioService.OsVerzio,
                KijelzoMeret = _rendszerInformacioService.KijelzoMeret,
                ProgramVerzioszam = _programInfoService.ProgramVerzioszam
            };
        }
    }
}
