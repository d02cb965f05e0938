/*
 * Describes the XML shape that XmlSerializer fills. Element names default to the property names: a
 * root holds one Rpt, Rpt holds the repeated Ntry entries, and each entry carries its amount with
 * currency, a credit/debit indicator, a booking date and transaction details. The details hold the
 * parties, their accounts and the remittance text. Reading starts from the BkToCstmrAcctRpt root,
 * and the nested classes are reached only through their parent properties.
 */
using System;
using System.Xml.Serialization;

namespace Konverter.Bank.Schemes
{
    // The OTP account report (BkToCstmrAcctRpt) as far as OtpDirektXmlImporter reads it; other
    // elements of the file are skipped by XmlSerializer.

    [XmlRoot("BkToCstmrAcctRpt")]
    public class BkToCstmrAcctRpt
    {
        public BkToCstmrAcctRptRpt Rpt { get; set; }
    }

    public class BkToCstmrAcctRptRpt
    {
        /// <summary>
        /// XmlElement maps each repeated Ntry element directly under Rpt into this array, with no
        /// wrapping element.
        /// </summary>
        [XmlElement("Ntry")]
        public BkToCstmrAcctRptRptNtry[] Ntry { get; set; }
    }

    public class BkToCstmrAcctRptRptNtry
    {
        public BkToCstmrAcctRptRptNtryAmt Amt { get; set; }
        /// <summary>
        /// Kept as raw text rather than an enum, so any indicator value deserializes without error.
        /// </summary>
        public string CdtDbtInd { get; set; }
        public BkToCstmrAcctRptRptNtryBookgDt BookgDt { get; set; }
        public BkToCstmrAcctRptRptNtryNtryDtls NtryDtls { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryAmt
    {
        /// <summary>
        /// Currency code read from the Ccy attribute on the Amt element.
        /// </summary>
        [XmlAttribute]
        public string Ccy { get; set; }

        /// <summary>
        /// Element text is parsed as xs:double, so it needs a dot decimal separator, and amounts
        /// carry binary floating-point precision.
        /// </summary>
        [XmlText]
        public double Value { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryBookgDt
    {
        /// <summary>
        /// Parsed as xs:date, which is year-month-day with no time part.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime Dt { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtls
    {
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtls TxDtls { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtls
    {
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPties RltdPties { get; set; }
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRmtInf RmtInf { get; set; }
        public string AddtlTxInf { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPties
    {
        /// <summary>
        /// Debtor and creditor share one name type and one account type; the account number sits at
        /// Id/Othr/Id.
        /// </summary>
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesFel Dbtr { get; set; }
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamla DbtrAcct { get; set; }
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesFel Cdtr { get; set; }
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamla CdtrAcct { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesFel
    {
        public string Nm { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamla
    {
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamlaId Id { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamlaId
    {
        public BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamlaIdOthr Othr { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesSzamlaIdOthr
    {
        public string Id { get; set; }
    }

    public class BkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRmtInf
    {
        public string Ustrd { get; set; }
    }
}
