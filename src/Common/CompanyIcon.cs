/*
 * Maps a company code from the login to a window icon, built from an embedded bitmap resource.
 */
using System.Drawing;
using DralaVex.Properties;

namespace DralaVex.Common
{
    /// <summary>
    /// The window icon of each company mask, as frmAppMain.Softwave_Mask_Select picks it.
    /// </summary>
    public class CompanyIcon
    {
        public Icon ShowCompanyIcon(string company)
        {
            switch (company)
            {
                case "B":
                    return Icon.FromHandle(Resources.Company_Logo_B_1.GetHicon());
                case "DP":
                    return Icon.FromHandle(Resources.Company_Logo_DP_1.GetHicon());
                case "TP":
                    return Icon.FromHandle(Resources.Company_Logo_TP.GetHicon());
                // Any other code, including null, gives no icon.
                default:
                    return null;
            }
        }
    }
}
