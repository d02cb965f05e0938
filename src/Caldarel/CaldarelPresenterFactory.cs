/*
 * Lazily creates one shared CaldarelPresenterFactory on the first read of Instance, and the
 * private constructor keeps other code from making more. Each call to
 * SzamlakLetoltesePresenterLetrehozasa builds a new presenter and hands it the _dialogService
 * field inherited from BasePresenterFactory.
 */
using Konverter.Core.Presenters;
using Konverter.Caldarel.Models;
using Konverter.Caldarel.Presenter;
using Konverter.Caldarel.Views.Interfaces;

namespace Konverter.Caldarel;

public class CaldarelPresenterFactory
    : BasePresenterFactory
{
    private static CaldarelPresenterFactory _instance;

    private CaldarelPresenterFactory()
    {
    }

    public static CaldarelPresenterFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new CaldarelPresenterFactory();
            }

            return _instance;
        }
    }

    public SzamlakLetoltesePresenter SzamlakLetoltesePresenterLetrehozasa(ISzamlakLetolteseView view, ISzamlaLetoltesModel model)
    {
        var presenter = new SzamlakLetoltesePresenter(view, model);
        presenter.DialogService = _dialogService;
        return presenter;
    }
}
