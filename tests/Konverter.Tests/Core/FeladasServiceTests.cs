/*
 * Checks the serial-range collision test for both forint and foreign-currency ranges, which use
 * the first and the second pair of fields of a serial record. With invoices 100 to 104, a range
 * starting at 104 collides, while one starting at 105 or ending at 99 does not.
 */
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services;
using Xunit;

namespace Konverter.Tests.Core;

public class FeladasServiceTests
{
    // The presenters pass start + count as the end: serials 100..104 for five invoices.
    [Theory]
    [InlineData("105", "200", false)]
    [InlineData("104", "200", true)]
    [InlineData("50", "99", false)]
    public void AnalitikaSorszamTartomanyUtkozese(string tartkezd, string tartvege, bool utkozik)
    {
        var service = new FeladasService();
        Assert.Equal(utkozik, service.ForintosAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(100, 105, new SorszamDbfRekord(tartkezd, tartvege, "", "")));
        Assert.Equal(utkozik, service.DevizasAnalitikaSorszamUtkozikGepiSzamlaSorszamTartomannyal(100, 105, new SorszamDbfRekord("", "", tartkezd, tartvege)));
    }
}
