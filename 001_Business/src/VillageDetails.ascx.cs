/*
 * User control that holds a village ID string in view state, so it survives postbacks and reads
 * null until set.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class VillageDetails : System.Web.UI.UserControl {
    public string VillageId {
        get { return (string)ViewState["VillageId"]; }
        set { ViewState["VillageId"]=value; }
    }
}
