/*
 * Lazily created single factory that builds file-based outgoing invoice submission presenters for
 * a given company.
 */
using System.Windows.Forms;
using Konverter.Data.Entities;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Presenters;
using Konverter.Core.Services;

namespace Konverter.Invoice.Presenters
{
	public class FajlAlapuKimenoSzamlaFeladasPresenterFactory : BasePresenterFactory
	{
		static private FajlAlapuKimenoSzamlaFeladasPresenterFactory _instance;

		private FajlAlapuKimenoSzamlaFeladasPresenterFactory() { }

		/// <summary>
		/// The first access creates the instance. Every later access returns that same instance.
		/// </summary>
		static public FajlAlapuKimenoSzamlaFeladasPresenterFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new FajlAlapuKimenoSzamlaFeladasPresenterFactory();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Each call creates a new DBF reader for the company's Konyveloprogram and a backup
		/// service specific to the company. The dialog, submission, file, program info and system
		/// info services come from fields the factory holds.
		/// </summary>
		public FajlAlapuFeladasPresenter FeladasPresenterLetrehozasa(Ceg ceg)
		{
			var dbfReaderservice = new DbfReaderService(ceg.Konyveloprogram);
			var backupService = BackupServiceLetrehozasa(ceg);

			return new FajlAlapuFeladasPresenter(ceg, _dialogService, dbfReaderservice, _feladasService, _fajlService, backupService, _programInfoService, _rendszerInfoService);
		}
	}
}
