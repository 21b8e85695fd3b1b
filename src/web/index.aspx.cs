/*
 * Loads up to 20 rows of News_Table, ordered by the dtt column descending, into a DataSet on each
 * page load and binds them to Repeater1. FormatString_Size_40 is a protected helper that the page
 * markup can call to shorten titles.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class page_index:System.Web.UI.Page
    {
        protected void Page_Load(Object sender, EventArgs e)
        {
            Repeater1_Data_Bind();
        }
        private void Repeater1_Data_Bind()
        {
            string sqlstr ;
            string sqlstr1 ;
            sqlstr = "Server=(local);Uid=sa;password=YOUR_PASSWORD;Database=NorraVanDB" ;
            sqlstr1 = "select TOP 20 * from News_Table order by dtt DESC";
            SqlConnection newcon = new SqlConnection(sqlstr);
            // The connection is opened before Fill, so Fill leaves it open, and the finally block
            // is what closes it, even when the query throws.
            newcon.Open();
            SqlDataAdapter mDataAdapter = new SqlDataAdapter(sqlstr1, newcon); 
            DataSet mDataSet = new DataSet();
            try
            {
                mDataAdapter.Fill(mDataSet, "News_Table");
            }
            finally
            {
                newcon.Close();
            }
            DataTable mDataTable = mDataSet.Tables["News_Table"];
            //制作绑定对象
            Repeater1.DataSource = mDataTable.DefaultView;
            Repeater1.DataBind();
        }
        protected string FormatString_Size_40(string str)//太长的题目
        {
            // Strings of 20 characters or fewer come back unchanged. A 25-character title becomes
            // its first 19 characters plus "...", 22 in all.
            if (str.Length > 20)
            {
                str = str.Substring(0, 19) + "...";
            }
            return str;
        }
    }
