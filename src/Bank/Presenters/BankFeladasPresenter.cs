/*
 * Turns bank items into Felnf, Felnt, Felpuki and Felpube records and writes them as dbf files to
 * the company's accounting data path, then stores the posting settings entered on the form.
 * Feladas runs the preliminary checks and a backup. It then calls FeladasiFajlokGeneralasa, which
 * fills the four record lists and has DbfFajlGeneralo write them. After that Feladas shows the
 * counts, copies the form settings into the company and saves. For companies posting payment
 * completions, it also sends a summary request through BankAdatszolgaltatasService without waiting
 * for it. BizonylatszamGeneralasa and FelntRekordGeneralasa read the form fields directly, so they
 * use the view state at the moment of posting.
 */
using log4net;
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Bank.Views.Interfaces;
using Konverter.Core;
using Konverter.Core.Dbf;
using Konverter.Core.Exceptions;
using Konverter.Core.Models;
using Konverter.Core.Presenters;
using Konverter.Core.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static Konverter.Core.UIHelpers;
using Konverter.Properties;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Bank.Presenters
{
	public class BankFeladasPresenter : OsPresenter
	{
		// Logger
		private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		// Fields
		private readonly IBankFeladasView _view;
		/// <summary>
		/// Set from outside after construction; if either property is unassigned when a summary is
		/// sent, the send throws and the error is only logged.
		/// </summary>
		public IBankAdatszolgaltatasService BankAdatszolgaltatasService { private get; set; }
		public ISegedprogramokService SegedprogramokService { private get; set; }
		/// <summary>
		/// Passed unchanged into the summary request.
		/// </summary>
		private readonly BankImportFormatum? _bankTipus;
		/// <summary>
		/// Filled by FeladasiFajlokGeneralasa and read by Feladas for the counts; cleared at the
		/// start of each generation so that a repeated posting doesn't accumulate records.
		/// </summary>
		private readonly List<Felnf> _felnfRekordok;
		private readonly List<Felnt> _felntRekordok;
		private readonly List<Felpuki> _felpukiRekordok;
		private readonly List<Felpube> _felpubeRekordok;
		private readonly List<BankiTetel> _bankiTetelek;

		public BankFeladasPresenter(IBankFeladasView view,
			Ceg ceg,
			ExtendedBindingList<BankiTetel> bankiTetelek,
			BankImportFormatum? bankImportTipus,
			IDialogService dialogService,
			IFajlService fajlService,
			IBackupService backupService,
			IProgramInfoService programInfoService,
			IRendszerInfoService rendszerInfoService,
			IDbfReaderService dbfReaderService) :
			base(ceg, dialogService, fajlService, backupService, programInfoService, rendszerInfoService, dbfReaderService)
		{
			_view = view;
			_bankTipus = bankImportTipus;
			// A new list ordered by read-in index, so later sorting never reorders the caller's
			// binding list.
			_bankiTetelek = bankiTetelek.ToList().OrderBy(bt => bt.BeolvasasUtaniIndex).ToList();

			_view.Presenter = this;

			_felnfRekordok = new List<Felnf>();
			_felntRekordok = new List<Felnt>();
			_felpukiRekordok = new List<Felpuki>();
			_felpubeRekordok = new List<Felpube>();
		}

		// Methods
		public void Feladas()
		{
			try
			{
				// Each check returns true when posting must stop, and these checks run before the
				// backup and before any file is written.
				if (FeladasCelKonyvtarEllenorzese()) return;
				if (NaplokEllenorzese(new List<string>() { _view.NaploTxtText })) return;
				if (FeladasiFajlokTorleseCegKonyvtarabol()) return;

				string biztonsagiMentesHelye = Settings.Default.BiztonsagiMentesHelye;
				bool backupResult = Backup(biztonsagiMentesHelye);
				// A true result means no posting; a BackupErrorException is handled by its own
				// catch below.
				if (backupResult) return;

				// Controls are disabled during generation; the finally block re-enables them on
				// every path.
				_view.ControlokAllapotanakBeallitasa(false);
				_view.CursorBeallitasa(true);

				FeladasiFajlokGeneralasa();

				FeladasEredmenye feladasEredmenye = new FeladasEredmenye
				{
					FelnfDbfTetelekSzama = _felnfRekordok.Count,
					FelpukiDbfTetelekSzama = _felpukiRekordok.Count,
					FelpubeDbfTetelekSzama = _felpubeRekordok.Count,
				};
				FeladottTetelszamokMegjelenitese(feladasEredmenye);

				// Form settings are copied to the company only after generation succeeds, so a
				// failed run keeps the previous values.
				_ceg.HaviKivonatos = _view.HaviKivonatChkChecked;
				_ceg.BankSorszamFeltoltese0kal = _view.SorszamFeltolteseBalrol0kalChkChecked;
				_ceg.BankSorszamHossza = (int)_view.SorszamHosszaNudValue;
				_ceg.BankNumberFormat = _view.BizonylatszamFormatum1RdoChecked ? SorszamFormatumok.BizvFinv : SorszamFormatumok.FinvBizv;
				_ceg.BankText = _view.SzovegTxtText;
				_ceg.BankNaplo = _view.NaploTxtText;
				_ceg.BankFokszam = _view.BankFokonyviSzamlaSzamTxtText;

				if (_ceg.PenzugyiTeljesitesekFeladasa)
				{
					_ceg.TevesUtalas = _view.TevesUtalasTxtText;
					_ceg.KerekitesNyeresegFokszam = _view.KerekitesNyeresegTxtText;
					_ceg.KerekitesVesztesegFokszam = _view.KerekitesVesztesegTxtText;

					// Started without waiting; any failure of the send is logged inside the method
					// and never reaches the catch blocks here.
					BankAdatszolgaltatasKuldese(feladasEredmenye);
				}

				// An exception anywhere above skips this save.
				KonverterDbContext.GetDb().SaveChanges();
			}
			catch (BackupErrorException ex)
			{
				ErrorMsgBoxMegjelenitese("Hiba lépett fel a mentés készítése során! A hiba további részletei: " + ex.Message);
				_view.ControlokAllapotanakBeallitasa(true);
				_view.CursorBeallitasa(false);
			}
			catch (Exception ex)
			{
				_log.Error(ex);

				// Receives only the exception message; the backup-error catch does not make this
				// call.
				HibauezenetMegjeleniteseEsFeladasiFajlokTorlese(ex.Message);

				_view.ControlokAllapotanakBeallitasa(true);
				_view.CursorBeallitasa(false);
			}
			finally
			{
				_view.ControlokAllapotanakBeallitasa(true);
				_view.CursorBeallitasa(false);
			}
		}

		private async void BankAdatszolgaltatasKuldese(FeladasEredmenye feladasEredmenye)
		{
			try
			{
				// Missing counts are taken as zero; the completions figure adds the Felpuki and
				// Felpube counts, e.g. 3 and 2 give 5.
				int felnfDbfTetelekSzama = feladasEredmenye.FelnfDbfTetelekSzama ?? 0;
				int felpukiDbfTetelekSzama = feladasEredmenye.FelpukiDbfTetelekSzama ?? 0;
				int felpubeDbfTetelekSzama = feladasEredmenye.FelpubeDbfTetelekSzama ?? 0;
				int penzugyiTeljesitesesSzamlakSzama = felpukiDbfTetelekSzama + felpubeDbfTetelekSzama;
				// Only the first 8 characters of Adoszam are hashed; a shorter value throws and
				// ends up in the catch below.
				string hashedDbAdoszam = SegedprogramokService.HashKepzes(_ceg.Adoszam.Substring(0, 8));

				BankAdatszolgaltatasRequest request = new BankAdatszolgaltatasRequest
				{
					UgyfelAdotorzsszama = _programInfoService.ProgramTulajdonosAdotorzsszama,
					FeladasIdopontja = DateTime.Now,
					FeldolgozottCegKodja = _ceg.Id,
					FeldolgozottCegAdotorzsszama = hashedDbAdoszam,
					BankTipus = _bankTipus,
					FeladottKonyvelesiTetelekSzama = felnfDbfTetelekSzama,
					FeladottPenzugyiTeljesitesesSzamlakSzama = penzugyiTeljesitesesSzamlakSzama,
					FeladasHelye = _ceg.KonyvelesiAllomanyEleresiUtvonala,
					Gepnev = _rendszerInfoService.Gepnev,
					OsFelhasznalonev = _rendszerInfoService.OsFelhasznalonev,
					KonverterVerzioszam = _programInfoService.ProgramVerzioszam
				};

				_log.Info("Bank adat szolgáltatás:\n" +
					$"- Ügyfél adótörzszáma: {request.UgyfelAdotorzsszama}\n" +
					$"- Feldolgozott cég kódja: {request.FeldolgozottCegKodja}\n" +
					$"- Feldolgozott cég adótörzsszáma: {request.FeldolgozottCegAdotorzsszama}\n" +
					$"- Bank típus: {request.BankTipus}\n" +
					$"- Feladás időpontja: {request.FeladasIdopontja}\n" +
					$"- Feladott könyvelési tételek száma: {request.FeladottKonyvelesiTetelekSzama}\n" +
					$"- Feladott pénzügyi telj. számlák száma: {request.FeladottPenzugyiTeljesitesesSzamlakSzama}\n" +
					$"- Feladás helye: {request.FeladasHelye}\n" +
					$"- Gépnév: {request.Gepnev}\n" +
					$"- OS felhasználónév: {request.OsFelhasznalonev}\n" +
					$"- Konverter verziószám: {request.KonverterVerzioszam}");

				await BankAdatszolgaltatasService.AdatokKuldeseAsync(request);
				// The cursor is reset through the dialog service after a successful send and after
				// a failure alike.
				_dialogService.DefaultCursorBeallitasa();
			}
			catch (Exception ex)
			{
				_log.Error(ex);
				_dialogService.DefaultCursorBeallitasa();
			}
		}

		private void FeladasiFajlokGeneralasa()
		{
			// Átmentésre kerülő tételek sorbarendezése dátum szerint
			List<BankiTetel> orderedBankiTetelek = _bankiTetelek.OrderBy(bt => bt.Datum).ToList();

			// Előző tétel dátuma: az első feladásra kerülő banki tétel dátuma
			DateTime? elozoTetelDatuma = null;
			// Seeds the previous date with the first posted item's date, so that item keeps the
			// starting number without an increment.
			foreach (BankiTetel bt in orderedBankiTetelek)
			{
				if (!bt.NemKerulFeladasba)
				{
					elozoTetelDatuma = bt.Datum;
					break;
				}
			}

			// Kezdő sorszám beolvasása a mezőből
			int bizSorszam = int.Parse(_view.KezdoSorszamTxtText);

			// Mozgó sorszám kezdőértékének beállítása
			int movingSorszam = 1;

			// The running number starts at 1 for every posting, independently of the document
			// number typed into the form.
			int tetelSzam = orderedBankiTetelek.Count;

			_felnfRekordok.Clear();
			_felntRekordok.Clear();
			_felpukiRekordok.Clear();
			_felpubeRekordok.Clear();

			for (int i = 0; i < tetelSzam; i++)
			{
				BankiTetel bankiTetel = orderedBankiTetelek[i];

				// Skipped before any counter changes, so excluded items leave no gap in the
				// running numbers.
				if (bankiTetel.NemKerulFeladasba) continue;

				// Akkor csak növelni kell, ha nem havi kivonatosak a Felnf tételek, ÉS különböző dátumú a két tétel!
				if (!_view.HaviKivonatChkChecked && bankiTetel.Datum != elozoTetelDatuma)
				{
					// Example with start 100 and posted dates 1st, 1st, 3rd: document numbers come
					// out 100, 100, 101 while the running numbers are 1, 2, 3; with the monthly
					// box checked, all three share 100.
					bizSorszam++;
					elozoTetelDatuma = bankiTetel.Datum;
				}

				// ============================================
				// Felnf generálása
				// ============================================

				// A főkönyvírás bank oldalon felrögzített gyűjtője lesz a Felnt GYUJTO-ja
				string felntGyujto = bankiTetel.BankKonyvelesiTetelsorGyujto;

				// Partnerkód beállítása
				string nfVsz = null;
				// The partner code is prefixed with "V" for Vevo and "S" for any other type; a
				// null code leaves the field null.
				if (bankiTetel.Partnerkod != null)
				{
					nfVsz = bankiTetel.PartnerTipus == PartnerTipus.Vevo ? "V" : "S";
					nfVsz += bankiTetel.Partnerkod;
				}

				// Bizev takes the last two digits of a four-digit year, and Honap and Bizdat are
				// padded to two digits. Datum.Value throws for an item without a date, which lands
				// in Feladas's catch. Atlepett is true when the item has any payment completion.
				Felnf felnf = new Felnf
				{
					Naplo = _view.NaploTxtText,
					Sorszam = movingSorszam.ToString() ?? "",
					Bizev = bankiTetel.Datum.Value.Year.ToString().Substring(2, 2),
					Honap = bankiTetel.Datum.Value.Month < 10 ? "0" + bankiTetel.Datum.Value.Month : bankiTetel.Datum.Value.Month.ToString() ?? "",
					Bizdat = bankiTetel.Datum.Value.Day < 10 ? "0" + bankiTetel.Datum.Value.Day : bankiTetel.Datum.Value.Day.ToString() ?? "",
					Bizszam = BizonylatszamGeneralasa(bizSorszam),
					Szoveg = bankiTetel.Szoveg,
					Nfvsz = nfVsz,
					Atlepett = bankiTetel.PenzugyiTeljesitesek.Any()
				};
				_felnfRekordok.Add(felnf);


				// ============================================
				// Felnt generálása
				// ============================================

				decimal tetelOsszege = Math.Abs(bankiTetel.Osszeg);
				// Non-positive amounts get "K" and positive ones get "T"; the balancing rows use
				// the other letter.
				string felnfTk = bankiTetel.Osszeg <= 0 ? "K" : "T"; // felnf tranzakcionaló

				// Banki tétel
				Felnt felntBankiRekord = FelntRekordGeneralasa(movingSorszam, felnfTk, _view.BankFokonyviSzamlaSzamTxtText, tetelOsszege, felntGyujto);
				_felntRekordok.Add(felntBankiRekord);


				// Könyvelési tételsor
				string egyikEgyenlegesTk = felnfTk == "T" ? "K" : "T"; // másik könyvelési sor TK-ja
				decimal konyvelesiTetelsorokOsszege = 0;

				// With completions posted, every accounting row is written with its signed amount
				// and its own collector. Otherwise only the first row is written, as an absolute
				// value with the bank-side collector, and an item without rows throws on the
				// index.
				if (_ceg.PenzugyiTeljesitesekFeladasa)
				{
					foreach (KonyvelesiTetelsor kt in bankiTetel.KonyvelesiTetelsorok)
					{
						decimal konyvelesiTetelOsszege = _ceg.PenzugyiTeljesitesekFeladasa ? kt.Osszeg : Math.Abs(kt.Osszeg);

						Felnt konyvelesiFelntRekord = FelntRekordGeneralasa(movingSorszam, egyikEgyenlegesTk,
							kt.FokonyviSzamlaszam, konyvelesiTetelOsszege, kt.Gyujto);
						_felntRekordok.Add(konyvelesiFelntRekord);

						// This sum feeds the difference check below.
						konyvelesiTetelsorokOsszege += konyvelesiTetelOsszege;
					}
				}
				else
				{
					decimal konyvelesiTetelOsszege = Math.Abs(bankiTetel.KonyvelesiTetelsorok[0].Osszeg);

					Felnt konyvelesiFelntRekord = FelntRekordGeneralasa(movingSorszam, egyikEgyenlegesTk,
						bankiTetel.KonyvelesiTetelsorok[0].FokonyviSzamlaszam, konyvelesiTetelOsszege, bankiTetel.BankKonyvelesiTetelsorGyujto);
					_felntRekordok.Add(konyvelesiFelntRekord);

					konyvelesiTetelsorokOsszege += konyvelesiTetelOsszege;
				}
				

				// ===========================================
				// Pénzügyi teljesítések generálása (ha van)
				// ===========================================

				decimal penzugyiTeljesitesekOsszesOsszege = 0;

				if (_ceg.PenzugyiTeljesitesekFeladasa)
				{
					foreach (PenzugyiTeljesites pt in bankiTetel.PenzugyiTeljesitesek)
					{
						// Each completion becomes one Felpuki record when it belongs to an
						// outgoing invoice, otherwise one Felpube record, both referencing the
						// Felnf document number; their total decides rounding below.
						penzugyiTeljesitesekOsszesOsszege += pt.Osszeg;

						if (pt.KimenoSzamla)
						{
							_felpukiRekordok.Add(new Felpuki
							{
								Szamla = pt.AnalitikaSorszam,
								Fizdat = (DateTime)bankiTetel.Datum,
								Pubiz = felnf.Bizszam,
								Fizossz = pt.Osszeg
							});
						}
						else
						{
							_felpubeRekordok.Add(new Felpube
							{
								Szamla = pt.AnalitikaSorszam,
								Fizdat = (DateTime)bankiTetel.Datum,
								Pubiz = felnf.Bizszam,
								Fizossz = pt.Osszeg
							});
						}
					}
				}


				// ===========================================
				// Teves utalás könyvelésének felrögzítése
				// ===========================================

				decimal teljesTetelOsszeg = Math.Abs(bankiTetel.Osszeg);
				decimal elteres = teljesTetelOsszeg - konyvelesiTetelsorokOsszege;

				// Any nonzero difference between the absolute amount and the written rows becomes
				// an extra row on the TevesUtalasTxtText account, unless it counts as rounding.
				if (elteres != 0)
				{
					string fokszam = _view.TevesUtalasTxtText;

					// Kerekítésnek vesszük, ha legfeljebb 10 Ft eltérés van és ha van feltöltött pénzügyi teljesítés
					if (elteres >= -10 && elteres <= 10 && penzugyiTeljesitesekOsszesOsszege != 0)
					{
						// Example: amount 1000, rows 995 and completions 995 give a difference of
						// 5; a positive amount picks KerekitesNyeresegTxtText because 1000 > 995,
						// and a negative amount of the same size picks KerekitesVesztesegTxtText.
						if (bankiTetel.Osszeg > 0)
						{
							fokszam = teljesTetelOsszeg > penzugyiTeljesitesekOsszesOsszege ? _view.KerekitesNyeresegTxtText : _view.KerekitesVesztesegTxtText;
						}
						else
						{
							fokszam = teljesTetelOsszeg > penzugyiTeljesitesekOsszesOsszege ? _view.KerekitesVesztesegTxtText : _view.KerekitesNyeresegTxtText;
						}
					}

					// The extra row keeps the sign of the difference and uses the balancing
					// letter.
					_felntRekordok.Add(new Felnt
					{
						Naplo = _view.NaploTxtText,
						Sorszam = movingSorszam.ToString() ?? "",
						TK = egyikEgyenlegesTk,
						Fokszam = fokszam,
						Ossz = elteres,
						Gyujto = bankiTetel.BankKonyvelesiTetelsorGyujto
					});
				}


				// Advances only for posted items, so each posted item gets its own running number,
				// shared by its Felnf record and all its Felnt rows.
				movingSorszam++;
			}


			// ============================================
			// Dbf fájlok generálása
			// ============================================

			DbfFajlGeneralo dbfFajlGeneralo = new DbfFajlGeneralo(_ceg.Konyveloprogram);

			// Felnf and Felnt files are written every time, even with no posted items; Felpuki and
			// Felpube files are written only for companies posting completions.
			dbfFajlGeneralo.GeneralFelnfDbf(_ceg.KonyvelesiAllomanyEleresiUtvonala, _felnfRekordok);
			dbfFajlGeneralo.GeneralFelntDbf(_ceg.KonyvelesiAllomanyEleresiUtvonala, _felntRekordok);

			if (_ceg.PenzugyiTeljesitesekFeladasa)
			{
				dbfFajlGeneralo.GeneralFelpukiDbfGeneralasa(_ceg.KonyvelesiAllomanyEleresiUtvonala, _felpukiRekordok);
				dbfFajlGeneralo.GeneralFelpubeDbfGeneralasa(_ceg.KonyvelesiAllomanyEleresiUtvonala, _felpubeRekordok);
			}
		}

		/// <summary>
		/// Takes the journal from the form and the running number as text, so all rows of one item
		/// share both values.
		/// </summary>
		private Felnt FelntRekordGeneralasa(int sorszam, string tk, string fokonyviSzam, decimal osszeg, string gyujto)
		{
			int fSorszam = sorszam;

			return new Felnt
			{
				Naplo = _view.NaploTxtText,
				Sorszam = fSorszam.ToString() ?? "",
				TK = tk,
				Fokszam = fokonyviSzam,
				Ossz = osszeg,
				Gyujto = gyujto
			};
		}

		/// <summary>
		/// Example: number 42 with padding on, length 5, EvTxtText "X" and SzovegTxtText "B" gives
		/// "00042/X B" in the first format and "X/00042 B" in the second. Padding never shortens
		/// the number: a number already at or above the length is used as is.
		/// </summary>
		private string BizonylatszamGeneralasa(int number)
		{
			string additionalPart = number.ToString();

			if (_view.SorszamFeltolteseBalrol0kalChkChecked && number.ToString().Length < _view.SorszamHosszaNudValue)
			{
				int num0esek = Convert.ToInt32(_view.SorszamHosszaNudValue) - number.ToString().Length;
				additionalPart = new string('0', num0esek) + number.ToString();
			}

			string bizonylatszam;

			// BIZV/FINV
			if (_view.BizonylatszamFormatum1RdoChecked)
			{
				bizonylatszam = additionalPart;
				bizonylatszam += !String.IsNullOrWhiteSpace(_view.EvTxtText) ? "/" + _view.EvTxtText : "";
			}
			// FINV/BIZV
			else
			{
				bizonylatszam = !String.IsNullOrWhiteSpace(_view.EvTxtText) ? _view.EvTxtText + "/" : "";
				bizonylatszam += additionalPart;
			}

			bizonylatszam += !String.IsNullOrWhiteSpace(_view.SzovegTxtText) ? " " + _view.SzovegTxtText : "";

			return bizonylatszam;
		}
	}
}
