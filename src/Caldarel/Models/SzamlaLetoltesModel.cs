/*
 * Downloads invoice data from NAV in two steps. LetoltInvoiceDigestsAsync gathers every digest of
 * a period into InvoiceDigests, splitting it into windows the API accepts and following the pages.
 * FeltoltSzamlaKivonatok turns the digests into grid rows. LetoltInvoiceDataAsync fetches, unpacks
 * and checks one invoice's XML, hands it to the subclass's MentCaldarelAdat to store, and records
 * the outcome in the row's state and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Core;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel.Models;

/// <summary>
/// Downloads the digests of a period and then the data of the chosen invoices; the subclasses
/// decide the partner side and where the invoices are stored.
/// </summary>
public abstract class SzamlaLetoltesModel : ISzamlaLetoltesModel
{
    /// <summary>The v3 API accepts an issue-date interval of at most 35 days per query.</summary>
    private const int MaxNapokSzama = 35;

    private readonly ICaldarelHttpClient kliens;
    protected readonly Ceg ceg;
    protected readonly KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok;

    protected SzamlaLetoltesModel(ICaldarelHttpClient kliens, Ceg ceg, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, bool kimeno)
    {
        this.kliens = kliens;
        this.ceg = ceg;
        this.konyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
    }

    public List<InvoiceDigestType> InvoiceDigests { get; } = new List<InvoiceDigestType>();

    public SzamlaKivonatSortableBindingList SzamlaKivonatok { get; } = new SzamlaKivonatSortableBindingList();

    public async Task LetoltInvoiceDigestsAsync(Idoszak idoszak, CancellationToken token)
    {
        InvoiceDigests.Clear();
        // The period is cut into windows of 35 days. A period from 1 January to 10 March gives 1
        // January to 4 February, then 5 February to 10 March, with the last window cut at the
        // period end.
        for (DateTime tol = idoszak.Tol.Date; tol <= idoszak.Ig.Date; tol = tol.AddDays(MaxNapokSzama))
        {
            DateTime ig = tol.AddDays(MaxNapokSzama - 1) < idoszak.Ig.Date ? tol.AddDays(MaxNapokSzama - 1) : idoszak.Ig.Date;
            // Pages start at 1. The do-while always asks for the first page and continues while
            // the next page number is within availablePage.
            int lapSzam = 1, lapokSzama;
            do
            {
                // Cancellation is checked before each request, so a cancelled token stops between
                // pages.
                token.ThrowIfCancellationRequested();
                var valasz = await kliens.GetQueryInvoiceDigestResponse(new Idoszak(tol, ig), lapSzam, token);
                var eredmeny = valasz.invoiceDigestResult;
                // A missing result counts as zero pages, which ends the paging of this window
                // after the first request.
                lapokSzama = eredmeny?.availablePage ?? 0;
                if (eredmeny?.invoiceDigest != null)
                {
                    InvoiceDigests.AddRange(eredmeny.invoiceDigest);
                }
            }
            while (++lapSzam <= lapokSzama);
        }
    }

    /// <summary>
    /// Without osszesBetoltendo an invoice number listed more than once is shown once.
    /// </summary>
    public virtual void FeltoltSzamlaKivonatok(bool osszesBetoltendo)
    {
        SzamlaKivonatok.Clear();
        foreach (InvoiceDigestType invoiceDigest in InvoiceDigests)
        {
            // Without the option only the first digest of a repeated invoice number becomes a row.
            if (osszesBetoltendo || !SzamlaKivonatok.Any(x => x.SzamlaSorszam == invoiceDigest.invoiceNumber))
            {
                SzamlaKivonatok.Add(KonvertalSzamlaKivonatTipusra(invoiceDigest));
            }
        }
    }

    public async Task LetoltInvoiceDataAsync(SzamlaKivonat szamlaKivonat, CancellationToken token)
    {
        var eredmeny = (await kliens.GetQueryInvoiceDataResponse(szamlaKivonat, token)).invoiceDataResult;
        if (eredmeny?.invoiceData == null)
        {
            // A missing result or missing data leaves the row marked as faulty with a message;
            // nothing is stored.
            szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Hibas;
            szamlaKivonat.Uzenet = "A számla adatai nem érhetők el a NAV rendszerében!";
            return;
        }

        // Compressed content is unzipped, plain content decoded as UTF-8, and a leading byte order
        // mark removed either way.
        szamlaKivonat.Xml = Segedprogramok.EltavolitBom(eredmeny.compressedContentIndicator
            ? Segedprogramok.Unzip(eredmeny.invoiceData)
            : Encoding.UTF8.GetString(eredmeny.invoiceData));
        // XML without the v3 data namespace is rejected, and the row is taken off the download
        // list.
        if (!szamlaKivonat.Xml.Contains(ApiNevterek.Data))
        {
            szamlaKivonat.Letoltendo = false;
            szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.NemTamogatottVerzio;
            szamlaKivonat.Uzenet = "A számla adatai nem 3.0-s sémaverziójúak!";
            return;
        }

        // Storing comes before the state changes, so if MentCaldarelAdat throws, the row keeps its
        // earlier state.
        MentCaldarelAdat(szamlaKivonat);
        szamlaKivonat.Letoltendo = false;
        szamlaKivonat.Letoltve = true;
        szamlaKivonat.Allapot = SzamlaKivonat.SzamlaKivonatAllapot.Letolve;
        szamlaKivonat.Uzenet = null;
    }

    public abstract void FrissitSzamlaKivonatAllapot(SzamlaKivonat szamlaKivonat);

    protected virtual SzamlaKivonat KonvertalSzamlaKivonatTipusra(InvoiceDigestType invoiceDigest)
    {
        return new SzamlaKivonat
        {
            SzamlaSorszam = invoiceDigest.invoiceNumber,
            KibocsatasDatuma = invoiceDigest.invoiceIssueDate,
            TeljesitesDatuma = invoiceDigest.invoiceDeliveryDateSpecified ? invoiceDigest.invoiceDeliveryDate : null,
            Devizanem = invoiceDigest.currency,
            BruttoVegosszeg = invoiceDigest.invoiceNetAmount + (invoiceDigest.invoiceVatAmount ?? 0),
            FizesetiModTipus = FizetesiMod(invoiceDigest.paymentMethod),
            TranzakcioAzonosito = invoiceDigest.transactionId
        };
    }

    protected abstract void MentCaldarelAdat(SzamlaKivonat szamlaKivonat);

    private static FizetesModTipus? FizetesiMod(string paymentMethod)
    {
        switch (paymentMethod)
        {
            case "TRANSFER": return FizetesModTipus.UTALAS;
            case "CASH": return FizetesModTipus.KESZPENZ;
            case "CARD": return FizetesModTipus.KARTYA;
            case "VOUCHER": return FizetesModTipus.UTALVANY;
            case "OTHER": return FizetesModTipus.EGYEB;
            // Unknown codes and a null code both give no payment method.
            default: return null;
        }
    }
}
