/*
 * Exposes NAV digest results and a SzamlaKivonat binding list. The digest download takes an
 * Idoszak, while the data download and the state refresh each work on one SzamlaKivonat. Both
 * downloads accept a CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Semak.NavOnlineSzamlaSema3;
namespace Konverter.Caldarel.Models
{
    public interface ISzamlaLetoltesModel
    {
        List<InvoiceDigestType> InvoiceDigests { get; }
        SzamlaKivonatSortableBindingList SzamlaKivonatok { get; }
        Task LetoltInvoiceDigestsAsync(Idoszak idoszak, CancellationToken token);
        void FeltoltSzamlaKivonatok(bool osszesBetoltendo);
        Task LetoltInvoiceDataAsync(SzamlaKivonat szamlaKivonat, CancellationToken token);
        void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat);
    }
}
