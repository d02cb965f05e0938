namespace Konverter.Bank.Schemes
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    [System.Xml.Serialization.XmlRootAttribute("Document", Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IsNullable=false)]
    public partial class Document
    {
        private BankToCustomerStatementV02 bkToCstmrStmtField;

        /// <remarks/>
        public BankToCustomerStatementV02 BkToCstmrStmt
        {
            get
            {
                return this.bkToCstmrStmtField;
            }
            set
            {
                this.bkToCstmrStmtField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class BankToCustomerStatementV02
    {
        private GroupHeader42 grpHdrField;

        private AccountStatement2[] stmtField;

        /// <remarks/>
        public GroupHeader42 GrpHdr
        {
            get
            {
                return this.grpHdrField;
            }
            set
            {
                this.grpHdrField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Stmt")]
        public AccountStatement2[] Stmt
        {
            get
            {
                return this.stmtField;
            }
            set
            {
                this.stmtField = value;
            }
        }
    }
    // The members below are the subset of camt.053.001.02 that the statement importers read;
    // XmlSerializer skips the other elements of a statement.

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class GroupHeader42
    {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class AccountStatement2
    {
        public CashAccount20 Acct { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Ntry")]
        public ReportEntry2[] Ntry { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class CashAccount20
    {
        public string Ccy { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class ReportEntry2
    {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }

        public CreditDebitCode CdtDbtInd { get; set; }

        public DateAndDateTimeChoice BookgDt { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NtryDtls")]
        public EntryDetails1[] NtryDtls { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class ActiveOrHistoricCurrencyAndAmount
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ccy { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public enum CreditDebitCode
    {
        CRDT,
        DBIT,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class DateAndDateTimeChoice
    {
        [System.Xml.Serialization.XmlElementAttribute("Dt", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("DtTm", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public System.DateTime Item { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02", IncludeInSchema=false)]
    public enum ItemChoiceType
    {
        Dt,
        DtTm,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class EntryDetails1
    {
        [System.Xml.Serialization.XmlElementAttribute("TxDtls")]
        public EntryTransaction2[] TxDtls { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class EntryTransaction2
    {
        public TransactionParty2 RltdPties { get; set; }

        public RemittanceInformation5 RmtInf { get; set; }

        public string AddtlTxInf { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class TransactionParty2
    {
        public PartyIdentification32 Dbtr { get; set; }

        public CashAccount16 DbtrAcct { get; set; }

        public PartyIdentification32 Cdtr { get; set; }

        public CashAccount16 CdtrAcct { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class PartyIdentification32
    {
        public string Nm { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class CashAccount16
    {
        public AccountIdentification4Choice Id { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class AccountIdentification4Choice
    {
        [System.Xml.Serialization.XmlElementAttribute("IBAN", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Othr", typeof(GenericAccountIdentification1))]
        public object Item { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class GenericAccountIdentification1
    {
        public string Id { get; set; }

        // The importers read the account as Item.ToString(), for IBAN and other ids alike.
        public override string ToString() => Id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public partial class RemittanceInformation5
    {
        [System.Xml.Serialization.XmlElementAttribute("Ustrd")]
        public string[] Ustrd { get; set; }
    }
}
