/*
 * Carries a GeneralErrorResponse parsed from a failed reply; the parameterless constructor leaves
 * that property null, and it cannot be set later.
 */
using System;
using Konverter.Semak.NavOnlineSzamlaSema3;

namespace Konverter.Caldarel;

public class CaldarelResponseException
    : Exception
{
    public CaldarelResponseException()
    {
    }

    public CaldarelResponseException(GeneralErrorResponse response)
    {
        GeneralErrorResponse = response;
    }

    public GeneralErrorResponse GeneralErrorResponse { get; }
}
