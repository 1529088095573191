    public partial class FaxOptions
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblStatus1;
        protected global::System.Web.UI.WebControls.Label lblStatus2;
        protected global::System.Web.UI.WebControls.Label lblStatus3;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnBack;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSelCP;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSchedule;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTracking;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtBilling;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtNotifyEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cboNOS;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cboNOF;
        protected global::System.Web.UI.WebControls.Label lblInfo;
    }
