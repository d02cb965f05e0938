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
}
