namespace LuceneWrap.Web
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnBuildIndex;

        protected global::System.Web.UI.WebControls.Button btnDropIndex;
    }
}
