/*
 * Bulk-fills bank items from a form that the presenter drives through its view interface.
 * ViewMegjelenitese sets up the form from company flags and shows it, and AutomatikusFeltoltes
 * then picks one action from the checked radio buttons. Three actions write ledger account
 * numbers, or account numbers with partner codes, into the items. One writes a collector value,
 * and one hands the pairing of payment completions to the service. Each action changes the
 * constructor's list in place; on success it shows a count, raises BezarEvent and closes the view,
 * and on error the form stays open.
 */
using log4net;
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using Konverter.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static Konverter.Core.Segedprogramok;
using static Konverter.Core.UIHelpers;

namespace Konverter.Bank.Presenters
{
	public class AutomatikusFeltoltesPresenter
	{
		// Logger
		private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		// Fields
		private readonly IAutomatikusFeltoltesView _view;
		private readonly IDialogService _dialogService;
		private readonly IBankiTetelFeltoltesService _bankiTetelFeltoltesService;
		private readonly Ceg _ceg;
		/// <summary>
		/// Items are changed in place in the list object the caller passed in, so the caller sees
		/// the results through its own reference after BezarEvent.
		/// </summary>
		private readonly List<BankiTetel> _bankiTetelek;
		private readonly List<PartnerDbfRekord> _vevoDbfSorok;
		private readonly List<PartnerDbfRekord> _szallDbfSorok;
		private readonly List<Szamla> _kimenoSzamlak;
		private readonly List<Szamla> _bejovoSzamlak;

		// Events
		public delegate void BezarEventHandler(bool penzugyiTeljesitesekFeltoltese, List<BankiTetel> bankiTetelek = null);
		/// <summary>
		/// Raised with false after the fill actions, and with true plus the paired items after
		/// payment pairing; with no handler attached, the view just closes.
		/// </summary>
		public event BezarEventHandler BezarEvent;


		public AutomatikusFeltoltesPresenter(IAutomatikusFeltoltesView view,
			IDialogService dialogService,
			IBankiTetelFeltoltesService bankiTetelFeltoltesService,
			Ceg ceg,
			List<BankiTetel> bankiTetelek,
			List<PartnerDbfRekord> vevoDbfSorok,
			List<PartnerDbfRekord> szallDbfSorok,
			List<Szamla> kimenoSzamlak,
			List<Szamla> bejovoSzamlak)
		{
			_view = view;
			_dialogService = dialogService;
			_bankiTetelFeltoltesService = bankiTetelFeltoltesService;
			_ceg = ceg;
			_bankiTetelek = bankiTetelek;
			_vevoDbfSorok = vevoDbfSorok;
			_szallDbfSorok = szallDbfSorok;
			_kimenoSzamlak = kimenoSzamlak;
			_bejovoSzamlak = bejovoSzamlak;

			view.Presenter = this;
		}


		// Methods
		public void ViewMegjelenitese()
		{
			// With either flag set, the collector box accepts 6 characters and character casing is
			// switched on; otherwise it allows 8.
			bool egyedGyujtok = _ceg.UjegykeFelhasznalo || _ceg.UjegyszFelhasznalo;
			_view.GyujtoTxtMaxLength = egyedGyujtok ? 6 : 8;
			_view.GyujtoTxtCharacterCasing = egyedGyujtok;

			// The pairing option is shown only for companies with PenzugyiTeljesitesekFeladasa
			// set.
			_view.PenzugyiTeljesitesekParositasaRdoVisible = _ceg.PenzugyiTeljesitesekFeladasa;

			_view.Show();
		}

		/// <summary>
		/// In account-fill mode, bank account matching is the fallback when neither the table nor
		/// the TerhelesTxt/JovairasTxt option is checked; outside that mode the collector radio
		/// wins, and anything else means payment pairing.
		/// </summary>
		public void AutomatikusFeltoltes()
		{
			if (_view.BankiTetelekAutomatikusFeltolteseRdoChecked)
			{
				if (_view.FeltoltesFeltetelTablazatAlapjanRdoChecked)
				{
					FeltoltesFeltetelTablazatAlapjan();
				}
				else if (_view.FeltoltesTerhelesJovairasAlapjanRdoChecked)
				{
					FeltoltesTerhelesEsJovairasAlapjan();
				}
				else
				{
					FeltoltesBankszamlaszamAlapjan();
				}
			}
			else if (_view.GyujtoRdoChecked)
			{
				GyujtokFeltoltese();
			}
			else
			{
				PenzugyiTeljesitesekAutomatikusParositasa();
			}
		}

		private void FeltoltesFeltetelTablazatAlapjan()
		{
			try
			{
				_view.CursorBeallitasa(true);
				// The service decides which items match and returns how many it filled; the count
				// only feeds the message.
				int feltoltottBankiTetelekSzama = _bankiTetelFeltoltesService.FeltetelekAlapjanFeltoltes(_bankiTetelek, _ceg);
				_dialogService.InformationMsgBoxMegjelenitese($"{feltoltottBankiTetelekSzama} db banki tételnél került a főkönyvi számlaszám feltöltésre!");
				BezarEvent?.Invoke(false);
				_view.Close();
			}
			catch (Exception ex)
			{
				_log.Error(ex);
				_dialogService.ErrorMsgBoxMegjelenitese("Hiba lépett fel a program futása során. A hiba további részletei: " + ex.Message);
			}
			finally
			{
				_view.CursorBeallitasa(false);
			}
		}

		private void FeltoltesTerhelesEsJovairasAlapjan()
		{
			try
			{
				_view.CursorBeallitasa(true);
				// One of the two boxes is enough; the finally block still resets the cursor after
				// this early return.
				if (String.IsNullOrWhiteSpace(_view.TerhelesTxtText) && String.IsNullOrWhiteSpace(_view.JovairasTxtText))
				{
					InformationMsgBoxMegjelenitese("A főkönyvi számok megadása kötelező!", false);
					_view.FokuszBeallitasaUresTextBoxra();
					return;
				}

				int feltoltesekSzama = 0;

				foreach (BankiTetel tetel in _bankiTetelek)
				{
					// Items excluded from posting are skipped in each loop of this presenter.
					if (tetel.NemKerulFeladasba) continue;

					// Account numbers already present are never overwritten.
					if (String.IsNullOrWhiteSpace(tetel.ElsoEllenszamlaFokonyviSzamlaszama))
					{
						// Zero and negative amounts take the TerhelesTxtText value and positive
						// ones take JovairasTxtText; if the matching box is empty, the item stays
						// unfilled and uncounted, e.g. -500 with only JovairasTxtText filled.
						if (tetel.Osszeg <= 0 && !String.IsNullOrWhiteSpace(_view.TerhelesTxtText))
						{
							tetel.ElsoEllenszamlaFokonyviSzamlaszama = _view.TerhelesTxtText;
							feltoltesekSzama++;
						}
						else if (tetel.Osszeg > 0 && !String.IsNullOrWhiteSpace(_view.JovairasTxtText))
						{
							tetel.ElsoEllenszamlaFokonyviSzamlaszama = _view.JovairasTxtText;
							feltoltesekSzama++;
						}
					}
				}

				InformationMsgBoxMegjelenitese($"{feltoltesekSzama} db banki tételnél került a főkönyvi számlaszám feltöltésre!", false);
				BezarEvent?.Invoke(false);
				_view.Close();
			}
			catch (Exception ex)
			{
				_log.Error(ex);
				ErrorMsgBoxMegjelenitese("Hiba lépett fel a program futása során. A hiba további részletei: " + ex.Message);
			}
			finally
			{
				_view.CursorBeallitasa(false);
			}
		}

		private void FeltoltesBankszamlaszamAlapjan()
		{
			try
			{
				_view.CursorBeallitasa(true);
				int feltoltesekSzama = 0;

				foreach (BankiTetel tetel in _bankiTetelek)
				{
					if (tetel.NemKerulFeladasba) continue;

					// Only items lacking both an account and a partner code, but carrying a bank
					// account number, are looked up.
					if (String.IsNullOrWhiteSpace(tetel.ElsoEllenszamlaFokonyviSzamlaszama) &&
						String.IsNullOrWhiteSpace(tetel.Partnerkod) &&
						!String.IsNullOrWhiteSpace(tetel.Bankszamlaszam))
					{
						// Vevo items search the customer records; every other partner type
						// searches the supplier records.
						List<PartnerDbfRekord> dbfSorok = tetel.PartnerTipus == PartnerTipus.Vevo ? _vevoDbfSorok : _szallDbfSorok;

						foreach (PartnerDbfRekord p in dbfSorok)
						{
							// The first record whose bank account compares equal supplies both the
							// account and the partner code; later matches are ignored.
							if (BankszamlaszamokOsszehasolitasa(tetel.Bankszamlaszam, p.Banksz95))
							{
								tetel.ElsoEllenszamlaFokonyviSzamlaszama = p.Fokszam;
								tetel.Partnerkod = p.Vsz;
								feltoltesekSzama++;
								break;
							}
						}
					}
				}

				InformationMsgBoxMegjelenitese($"{feltoltesekSzama} db banki tételnél került a főkönyvi számlaszám feltöltésre!", false);
				BezarEvent?.Invoke(false);
				_view.Close();
			}
			catch (Exception ex)
			{
				_log.Error(ex);
				ErrorMsgBoxMegjelenitese("Hiba lépett fel a program futása során. A hiba további részletei: " + ex.Message);
			}
			finally
			{
				_view.CursorBeallitasa(false);
			}
		}

		private void GyujtokFeltoltese()
		{
			try
			{
				// An empty collector box ends the action silently and leaves the form open.
				if (String.IsNullOrWhiteSpace(_view.GyujtoTxtText)) return;

				_view.CursorBeallitasa(true);
				int feltoltesekSzama = 0;

				foreach (BankiTetel tetel in _bankiTetelek)
				{
					if (tetel.NemKerulFeladasba) continue;

					// Items that already have a bank-side collector keep it, and their rows are
					// left untouched.
					if (string.IsNullOrWhiteSpace(tetel.BankKonyvelesiTetelsorGyujto))
					{
						tetel.BankKonyvelesiTetelsorGyujto = _view.GyujtoTxtText;
						feltoltesekSzama++;

						// Rows take the new collector only where they have none; the count counts
						// items, not rows.
						foreach (KonyvelesiTetelsor kt in tetel.KonyvelesiTetelsorok)
						{
							if (string.IsNullOrWhiteSpace(kt.Gyujto))
							{
								kt.Gyujto = _view.GyujtoTxtText;
							}
						}
					}
				}

				InformationMsgBoxMegjelenitese($"{feltoltesekSzama} db banki tételnél került a gyűjtő feltöltésre!", false);
				BezarEvent?.Invoke(false);
				_view.Close();
			}
			catch (Exception ex)
			{
				_log.Error(ex);
				ErrorMsgBoxMegjelenitese("Hiba lépett fel a program futása során. A hiba további részletei: " + ex.Message);
			}
			finally
			{
				_view.CursorBeallitasa(false);
			}
		}

		private void PenzugyiTeljesitesekAutomatikusParositasa()
		{
			bool kerdes = _dialogService.QuestionMsgBoxMegjelenitese("A program a banki tételekhez rögzített partnerkódok alapján és a közlemény mező tartalma alapján " +
				"feltölti automatikusan a banki tranzakciókhoz tartozó pénzügyi teljesítéseket." +
				"\n\nAhol nincs megadva partnerkód, vagy nem azonosítható egyértelműen a nyitott számla, ahhoz nem kerül felrögzítésre pénzügyi teljesítés." +
				"\n\nBiztosan folytatja?", true, false);
			// Nothing runs unless the user confirms.
			if (!kerdes) return;

			// There is no catch here, so a service failure propagates to the caller after the
			// cursor is reset.
			try
			{
				_view.CursorBeallitasa(true);
				// The result is a set, so an item paired with several invoices is counted once.
				HashSet<BankiTetel> parositottBankiTetelek = _bankiTetelFeltoltesService.PenzugyiTeljesitesekParositasa(_bankiTetelek, _kimenoSzamlak, _bejovoSzamlak);
				_dialogService.InformationMsgBoxMegjelenitese($"{parositottBankiTetelek.Count} db tranzakcióhoz lett párosítva pénzügyi teljesítés!");
				// The paired items reach the handler as a new list.
				BezarEvent?.Invoke(true, parositottBankiTetelek.ToList());
				_view.Close();
			}
			finally
			{
				_view.CursorBeallitasa(false);
			}
		}
	}
}
