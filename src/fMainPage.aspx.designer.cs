    public partial class fMainPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblStatus1;
        protected global::System.Web.UI.WebControls.Label lblStatus2;
        protected global::System.Web.UI.WebControls.Label lblStatus3;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnWelsaRixAB;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnExchangeAB;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnFaxOptions;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnCoverPage;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnManualEntry;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnRecipients;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnContinue;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSenderName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSenderComp;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRecipientName;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRecipientFax;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSubject;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtNote;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selPriority;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cboHold;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.HiddenField txtClientIP;
    }
