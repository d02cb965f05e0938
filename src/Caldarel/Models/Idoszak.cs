/*
 * Mutable pair of DateTimes; nothing checks that Tol comes before Ig.
 */
using System;

namespace Konverter.Caldarel.Models;

public struct Idoszak
{
    public Idoszak(DateTime tol, DateTime ig)
    {
        Tol = tol;
        Ig = ig;
    }

    public DateTime Tol { get; set; }

    public DateTime Ig { get; set; }
}
