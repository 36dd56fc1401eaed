/*
 * Lists, restores and permanently deletes the signed-in user's trash mails in pages of eight rows,
 * talking to a remote EMailService web service. Page_Init creates the service proxy. Page_Load
 * then checks the session, derives the user id, attachment folder and page count, and builds the
 * table only on the first GET. On postback the click handlers run after Page_Load, read the
 * checkboxes and hidden ids straight from Request.Form, keep only pairs found in the user's own
 * trash list, and call the service; success redirects so the list is rebuilt by a fresh request.
 * Paging handlers rewrite TB_CurrentPage and call FillData, which rebuilds the table from that
 * text box.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOffice.EMail;
using System.Configuration;

namespace WebOffice.OwnArea.Mail
{
    /// <summary>
    /// DeleteBox 的摘要说明。
    /// </summary>
    public class DeleteBox : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the 1-based current page as text; FillData and both paging handlers read it with
        /// int.Parse, which throws on anything that is not an integer.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TB_CurrentPage;
        protected System.Web.UI.WebControls.ImageButton IB_Next;
        protected System.Web.UI.WebControls.ImageButton IB_Prev;
        protected System.Web.UI.WebControls.Label L_PageInfo1;
        protected System.Web.UI.WebControls.ImageButton IB_Delete;
        protected System.Web.UI.WebControls.Table TableDelete;
        protected System.Web.UI.WebControls.Label L_Info;
        protected System.Web.UI.WebControls.Table TableReceive;
        protected System.Web.UI.WebControls.ImageButton IB_Clear;
        protected System.Web.UI.WebControls.ImageButton IB_Resume;
        //调用服务对象
        private WebOffice.EMail.EMailService EMail;

        /// <summary>
        /// Set by Page_Load on every request, before any click handler uses them; they are not kept
        /// in ViewState, so each postback recomputes them.
        /// </summary>
        private int UserId;
        private int PageCount;
        private int PageSize;
        /// <summary>
        /// Per-user attachment folder ending in a backslash, so file names returned by the service
        /// can be appended directly.
        /// </summary>
        private string Path;//附件路径

        public DeleteBox()
        {
            // Init is hooked in the constructor so that InitializeComponent and the service proxy
            // are ready before Load and the click events fire.
            Page.Init += new System.EventHandler(Page_Init);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Response.Redirect(string) ends the request, so the code below runs only when both
            // session values are present.
            if (Session["PostOfficeOk"] == null || Session["PostOfficeOk"].ToString().Trim() == "")
            {
                Response.Redirect("LoadFirst.htm");
            }
            string user = "";
            if (Session["UserId"] == null || Session["UserId"].ToString() == "")
            {
                Response.Redirect("LoadFirst.htm");
            }
            else
            {
                user = Session["UserId"].ToString().Trim();
            }

            // Throws if the session value is not an integer.
            UserId = int.Parse(user);

            Path = System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString() + System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString() + UserId.ToString() + "\\";

            // The page size also bounds the checkbox loops in the delete and restore handlers,
            // which look for slots cb0 to cb7.
            PageSize = 8;

            int cnt = EMail.GetDeletedCount(UserId);

            int newMailCnt = EMail.GetDeletedNewCount(UserId);
            L_Info.Text = "您的垃圾箱共有邮件：" + cnt.ToString() + "   其中新邮件：" + newMailCnt.ToString();

            // Ceiling division: 17 mails give 17 / 8 = 2 plus 1 for the remainder, so 3 pages; 16
            // mails give exactly 2; 0 mails give 0.
            PageCount = cnt / PageSize;
            if (cnt % PageSize != 0)
            {
                PageCount++;
            }

            // On postback the click handlers call FillData themselves after changing the page,
            // since dynamically added table rows are not restored from ViewState.
            if (!IsPostBack)
            {
                FillData();
            }
            // Returning the result of confirmdelete() from onclick lets the browser cancel the
            // clear postback.
            IB_Clear.Attributes["onclick"] = "javascript:return confirmdelete();";
        }

        /// <summary>
        /// 根据当前页与每页的容量填充表格
        /// </summary>
        private void FillData()
        {
            // Page 1 disables Prev; any page at or beyond PageCount disables Next, so with 0 pages
            // both are off and the label reads 0/0.
            int page = int.Parse(TB_CurrentPage.Text);
            if (page == 1)
            {
                IB_Prev.Enabled = false;
            }
            else
            {
                IB_Prev.Enabled = true;
            }

            if (page >= PageCount)
            {
                IB_Next.Enabled = false;
            }
            else
            {
                IB_Next.Enabled = true;
            }

            if (PageCount == 0)
            {
                L_PageInfo1.Text = "页：0/0";
            }
            else
            {
                L_PageInfo1.Text = "页：" + page.ToString() + "/" + PageCount.ToString();
            }

            //邮件部分信息；
            DataSet ds = EMail.GetDeletedMailPartInfo(UserId, (page - 1) * PageSize, PageSize);
            // The service was asked for rows starting at (page - 1) * PageSize, so page 3 starts
            // at row 16 and asks for up to 8.
            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TableRow tr = new TableRow();
                tr.Height = Unit.Pixel(24);
                tr.HorizontalAlign = HorizontalAlign.Center;
                tr.BackColor = Color.FromArgb(213, 222, 239);
                // Each data row has seven cells: new-mail icon, priority, checkbox with hidden
                // ids, subject link, recipients, date and attachment icon; the padding rows below
                // use the same count.
                TableCell tcy = new TableCell();
                tcy.Width = Unit.Pixel(28);
                tcy.Text = IsNew(dt.Rows[i]["HaveRead"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Text = Show(dt.Rows[i]["Priority"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                CheckBox cb = new CheckBox();
                // IDs carry the row index 0..7, so the handlers can find cbN, hiidN and hiboxN in
                // Request.Form without recreating these controls.
                cb.ID = "cb" + i.ToString();
                tcy.Controls.Add(cb);
                HtmlInputHidden hidden = new HtmlInputHidden();
                hidden.ID = "hiid" + i.ToString();
                hidden.Value = dt.Rows[i]["MailId"].ToString();
                tcy.Controls.Add(hidden);
                tr.Cells.Add(tcy);

                // The box code sits in the same cell as the checkbox and mail id, because IsListed
                // matches a MailId together with its Box.
                hidden = new HtmlInputHidden();//数据箱表示
                hidden.ID = "hibox" + i.ToString();
                hidden.Value = dt.Rows[i]["Box"].ToString();
                tcy.Controls.Add(hidden);
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.HorizontalAlign = HorizontalAlign.Left;
                tcy.Text = Link(dt.Rows[i]["Subject"].ToString(), dt.Rows[i]["MailId"].ToString(), dt.Rows[i]["Box"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Text = TrimSentTo(dt.Rows[i]["SentTo"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Text = dt.Rows[i]["MailDate"].ToString();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Controls.Add(new LiteralControl(HasAccessory(dt.Rows[i]["Exist"].ToString())));
                tr.Cells.Add(tcy);

                TableDelete.Controls.Add(tr);
            }

            //在邮件数量小于每页大小时填空表格
            for (int i = 0; i < PageSize - dt.Rows.Count; i++)
            {
                // Pads with empty rows up to PageSize so the table keeps a fixed height; a page
                // with 3 mails gets 5 blank rows.
                TableRow tr = new TableRow();
                tr.Height = Unit.Pixel(24);
                tr.BackColor = Color.FromArgb(213, 222, 239);
                TableCell tcy = new TableCell();

                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tr.Cells.Add(tcy);

                TableDelete.Controls.Add(tr);
            }
        }
        #region Functions
        /// <summary>
        /// Maps the Priority value to a marker: "2" gives a red "!", "1" a green "#", anything else
        /// a non-breaking space.
        /// </summary>
        private string Show(string urg)
        {
            if (urg == "2")
            {
                return "<font color=red>!</font>";
            }
            else if (urg == "1")
            {
                return "<font color=green>#</font>";
            }
            else
            {
                return "&nbsp;";
            }
        }

        /// <summary>
        /// Mails whose box code is "2" link to EditDraft.aspx by id; all other boxes open
        /// ShowMail.aspx with box, id and del=true. Subjects under 23 characters are shown whole,
        /// longer ones are cut to their first 21, and the text is HTML-encoded.
        /// </summary>
        private string Link(string sub, string id, string box)
        {
            sub = sub.Trim();
            if (box == "2")
            {
                if (sub == "")
                {
                    return "<a href='EditDraft.aspx?id=" + id + "'><无主题></a>";
                }
                if (sub.Length < 23)
                {
                    return "<a href='EditDraft.aspx?id=" + id + "'>" + Server.HtmlEncode(sub) + "</a>";
                }
                else
                {
                    return "<a href='EditDraft.aspx?id=" + id + "'>" + Server.HtmlEncode(sub.Substring(0, 21)) + "...</a>";
                }
            }
            else
            {
                if (sub == "")
                {
                    return "<a href='ShowMail.aspx?box=" + box + "&id=" + id + "&del=true'><无主题></a>";
                }
                if (sub.Length < 23)
                {
                    return "<a href='ShowMail.aspx?box=" + box + "&id=" + id + "&del=true'>" + Server.HtmlEncode(sub) + "</a>";
                }
                else
                {
                    return "<a href='ShowMail.aspx?box=" + box + "&id=" + id + "&del=true'>" + Server.HtmlEncode(sub.Substring(0, 21)) + "</a>";
                }
            }
        }

        /// <summary>
        /// Drops the last character, then keeps at most 7 more plus "..": "abcdefghij;" becomes
        /// "abcdefghij" and then "abcdefg..".
        /// </summary>
        private string TrimSentTo(string names)
        {
            if (names != "")
            {
                names = names.Substring(0, names.Length - 1);
                if (names.Length > 7)
                {
                    names = names.Substring(0, 7) + "..";
                }
                return names;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Any Exist value other than "0", including an empty one, shows the attachment icon.
        /// </summary>
        private string HasAccessory(string acc)
        {
            if (acc == "0")
            {
                return "";
            }
            else
            {
                return "<img src='../../images/attach.gif'>";
            }
        }
        /// <summary>
        /// True only when some row of dt has both the given MailId and Box; a missing form field
        /// arrives as null and gives false.
        /// </summary>
        private bool IsListed(DataTable dt, string id, string box)
        {
            if (id == null || box == null)
            {
                return false;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["MailId"].ToString() == id && dt.Rows[i]["Box"].ToString() == box)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A HaveRead value of "1" shows nothing; every other value shows the new-mail icon.
        /// </summary>
        private string IsNew(string NewOrOld)
        {
            if (NewOrOld == "1")
            {
                return "";
            }
            else
            {
                return "<img src='../../images/new.gif'>";
            }
        }
        #endregion
        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();

            // The proxy is created on each request and pointed at the EMailServiceUrl setting;
            // Trim throws if that setting is absent.
            EMail = new WebOffice.EMail.EMailService();
            EMail.Url = ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.IB_Delete.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Delete_Click);
            this.IB_Clear.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Clear_Click);
            this.IB_Resume.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Resume_Click);
            this.IB_Prev.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Prev_Click);
            this.IB_Next.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Next_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// Moves one page forward, capped at PageCount, then rebuilds the table from the updated
        /// text box.
        /// </summary>
        private void IB_Next_Click(object sender, System.Web.UI.ImageClickEventArgs e)//下一页按钮事件
        {
            int page = int.Parse(TB_CurrentPage.Text);
            page++;
            if (page > PageCount)
            {
                page = PageCount;
            }
            TB_CurrentPage.Text = page.ToString();

            FillData();
        }

        private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)//删除按钮事件
        {
            string msg = "";//存放邮件编号
            string boxid = "";//存放数据箱编号
            // Fetches the user's whole trash (PageCount * PageSize rows from offset 0) as the list
            // that posted ids are checked against.
            DataTable own = EMail.GetDeletedMailPartInfo(UserId, 0, PageCount * PageSize).Tables[0];
            // Checks the eight row slots; posted hidden values are used only if the same MailId
            // and Box pair is in the user's list, and an exception in one slot is ignored so the
            // loop goes on.
            for (int i = 0; i < PageSize; i++)
            {
                try
                {
                    if (Request.Form["cb" + i.ToString()] == "on")
                    {
                        string id = Request.Form["hiid" + i.ToString()];
                        string bx = Request.Form["hibox" + i.ToString()];
                        if (IsListed(own, id, bx))
                        {
                            // Both lists are comma-terminated and kept in the same order, e.g. ids
                            // "12,15," with boxes "1,3,".
                            msg = msg + id + ",";
                            boxid = boxid + bx + ",";
                        }
                    }
                }
                catch
                { }
            }

            // With nothing selected, the table was not rebuilt on this postback, so it is filled
            // again and the page stays.
            if (msg == "")
            {
                FillData();
                return;
            }
            // Attachment file names are read before the deletion; the files are removed only when
            // DeleteFromGarbage reports more than zero.
            string SheList = EMail.GetMailAccessories(msg, boxid);
            //彻底删除垃圾箱邮件SQL
            if (EMail.DeleteFromGarbage(msg, boxid) > 0)
            {
                // Splits the names on the full-width semicolon "；": "a.doc；b.txt；" deletes a.doc,
                // then b.txt. The loop ends when no separator remains or one sits at position 0,
                // and a failed File.Delete is ignored.
                int index = SheList.IndexOf("；");
                while (index > 0)
                {
                    string tempstring = SheList.Substring(0, index);
                    if (tempstring != "")
                    {
                        try
                        {
                            File.Delete(Path + tempstring);

                        }
                        catch { }
                    }
                    SheList = SheList.Substring(index + 1, SheList.Length - index - 1);
                    index = SheList.IndexOf("；");
                }

                // Redirecting reloads the page with a GET, so the counts and table are rebuilt.
                Response.Redirect("DeleteBox.aspx");
            }
            else
            {
                Response.Redirect("MailDeleteFail.htm");
            }
        }

        /// <summary>
        /// Moves one page back, never below 1, then redraws.
        /// </summary>
        private void IB_Prev_Click(object sender, System.Web.UI.ImageClickEventArgs e)//上一页按钮事件
        {
            int page = int.Parse(TB_CurrentPage.Text);
            page--;
            if (page < 1)
            {
                page = 1;
            }
            TB_CurrentPage.Text = page.ToString();

            FillData();
        }

        private void IB_Resume_Click(object sender, System.Web.UI.ImageClickEventArgs e)//恢复按钮事件
        {
            string msg = "";
            string box = "";
            // Uses the same ownership filter as the delete handler: only MailId and Box pairs
            // found in the user's trash are sent.
            DataTable own = EMail.GetDeletedMailPartInfo(UserId, 0, PageCount * PageSize).Tables[0];
            for (int i = 0; i < PageSize; i++)
            {
                try
                {
                    if (Request.Form["cb" + i.ToString()] == "on")
                    {
                        string id = Request.Form["hiid" + i.ToString()];
                        string bx = Request.Form["hibox" + i.ToString()];
                        if (IsListed(own, id, bx))
                        {
                            msg = msg + id + ",";
                            box = box + bx + ",";
                        }
                    }
                }
                catch
                { }
            }

            if (msg == "")
            {
                FillData();
                return;
            }
            // RevertMail takes the box list first and the id list second, the reverse order of the
            // other service calls here.
            if (EMail.RevertMail(box, msg))//恢复邮件
            {
                // Reloading the same URL rebuilds the counts and table after the restore.
                Response.Redirect(Request.Url.ToString());
            }
            else
            {
                Response.Redirect("MailRevertFail.htm");
            }
        }

        /// <summary>
        /// Runs only if the confirmdelete prompt set in Page_Load lets the postback through;
        /// ClearBox gets the user id rather than the checked rows.
        /// </summary>
        private void IB_Clear_Click(object sender, System.Web.UI.ImageClickEventArgs e)//清空按钮事件
        {
            //清空垃圾箱
            if (EMail.ClearBox(4, UserId))
            {
                Response.Redirect("DeleteBox.aspx");
            }
            else
            {
                Response.Redirect("MailDeleteFail.htm");
            }
        }
    }
}
