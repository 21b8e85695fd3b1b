/*
 * Shows the News_Table rows whose id matches the id query-string value. That value is passed as a
 * SQL parameter, the matching rows are filled into a DataSet, and Repeater1 is bound to them on
 * each load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class web_new:System.Web.UI.Page
    {
        protected void Page_Load(Object sender, EventArgs e)
        {
            News_Bind();
        }
        private void News_Bind()
        { 
            string canshu;
            // A missing id falls back to an empty string, so AddWithValue always gets a non-null
            // value.
            canshu = Request.QueryString["id"] ?? "";
            string sqlstr ;
            string sqlstr1 ;
            sqlstr = "Server=(local);uid=sa;password=YOUR_PASSWORD;database=norravandb" ;
            sqlstr1 = "Select * from News_Table where id=@id";
            SqlConnection newcon = new SqlConnection(sqlstr);
            newcon.Open();
            SqlDataAdapter mDataAdapter = new SqlDataAdapter(sqlstr1, newcon);
            // Binding canshu as @id sends it as a parameter value rather than joining it into the
            // query text.
            mDataAdapter.SelectCommand.Parameters.AddWithValue("@id", canshu);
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
    }
