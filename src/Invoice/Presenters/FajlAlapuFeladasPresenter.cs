/*
 * Presenter for file-based invoice submission. It adds no behaviour of its own.
 */
using System.Windows.Forms;
using Konverter.Data.Entities;
using Konverter.Core;
using Konverter.Core.Constants;
using Konverter.Core.Utils;
using Konverter.Core.Services.Interfaces;
using Konverter.Core.Presenters;
using Konverter.Core.Views.Interfaces;
using Konverter.Core.ViewModels;

namespace Konverter.Invoice.Presenters
{
	public class FajlAlapuFeladasPresenter : SzamlaFeladasBasePresenter
	{
		/// <summary>
		/// The company and all seven services are passed unchanged to SzamlaFeladasBasePresenter.
		/// </summary>
		public FajlAlapuFeladasPresenter(
			Ceg ceg,
			IDialogService dialogService,
			IDbfReaderService dbfReaderService,
			IFeladasService feladasService,
			IFajlService fajlService,
			IBackupService backupService,
			IProgramInfoService programInfoService,
			IRendszerInfoService rendszerInfoService)
			: base(ceg, dialogService, dbfReaderService, feladasService, fajlService, backupService, programInfoService, rendszerInfoService)
		{
		}
	}
}
