/*
 * Lists the signed-in user's drafts in pages of eight and, through the EMailService web service,
 * lets the user move selected drafts to the trash, delete them together with their attachment
 * files, or clear the box. Page_Init creates the service proxy. Page_Load checks the session, sets
 * the user id, attachment folder and page count, and draws the table only on the first GET. Click
 * handlers run after Page_Load, read the checkboxes and hidden draft ids by name from
 * Request.Form, keep only ids found among the user's own drafts, and redirect after a successful
 * call so the page reloads. Paging handlers change TB_CurrentPage and rebuild the table with
 * FillData.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using WebOffice.EMail;
using System.Web.UI.HtmlControls;

namespace WebOffice.OwnArea.Mail
{
    /// <summary>
    /// DraftBox 的摘要说明。
    /// </summary>
    public class DraftBox : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the 1-based page number as text; FillData and both paging handlers parse it with
        /// int.Parse.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TB_CurrentPage;
        protected System.Web.UI.WebControls.Label L_Info;//Label显示草稿箱邮件数
        protected System.Web.UI.WebControls.ImageButton IB_Next;//下一页按钮
        protected System.Web.UI.WebControls.ImageButton IB_Prev;//上一页按钮
        protected System.Web.UI.WebControls.Label L_PageInfo1;//Label显示当前是第几页，共几页
        protected System.Web.UI.WebControls.ImageButton IB_Delete;//删除按钮
        protected System.Web.UI.WebControls.Table TableDraft;//草稿箱邮件显示表格
        protected System.Web.UI.WebControls.ImageButton IB_Clear;//清除按钮
        protected System.Web.UI.WebControls.ImageButton IB_DeleteReally;//物理删除按钮
        //调用服务对象
        private WebOffice.EMail.EMailService EMail;
        /// <summary>
        /// These are recomputed in Page_Load on every request, before any click handler reads them.
        /// </summary>
        private int UserId;//用户编号
        private int PageCount;//邮件总页数
        private int PageSize;//页面容量
        /// <summary>
        /// Ends in a backslash so attachment names from the service can be appended directly.
        /// </summary>
        private string Path;//附件路径

        public DraftBox()
        {
            // Hooking Init in the constructor makes the event wiring and service proxy exist
            // before Load and the click events.
            Page.Init += new System.EventHandler(Page_Init);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Response.Redirect(string) ends the request, so int.Parse below only sees a present
            // session value.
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

            UserId = int.Parse(user);

            Path = System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString() + System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString() + UserId.ToString() + "\\";

            // The page size also bounds the checkbox loops in both delete handlers, which read
            // slots cb0 to cb7.
            PageSize = 8;
            int cnt = EMail.GetDraftCount(UserId);
            L_Info.Text = "您的草稿箱共有邮件：" + cnt.ToString();
            // Rounds up: 9 drafts give 1 plus 1 for the remainder, so 2 pages; 0 drafts give 0
            // pages.
            PageCount = cnt / PageSize;
            if (cnt % PageSize != 0)
            {
                PageCount++;
            }

            // On postback the handlers call FillData themselves, since dynamically added rows are
            // not restored.
            if (!IsPostBack)
            {
                FillData();
            }
            IB_Clear.Attributes["onclick"] = "javascript:return confirmdelete();";
        }

        /// <summary>
        /// 根据当前页与每页的容量填充表格
        /// </summary>
        private void FillData()
        {
            // Prev is disabled on page 1 and Next at or past the last page; with no drafts the
            // label reads 0/0.
            int page = int.Parse(TB_CurrentPage.Text);//当前是第几页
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

            //根据每页容量填充表格

            //邮件部分信息；
            DataSet ds = EMail.GetDraftMailPartInfo(UserId, (page - 1) * PageSize, PageSize);
            // Rows start at (page - 1) * PageSize, so page 2 asks the service for up to 8 drafts
            // from offset 8.
            DataTable dt = ds.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TableRow tr = new TableRow();
                tr.Height = Unit.Pixel(24);
                tr.HorizontalAlign = HorizontalAlign.Center;
                tr.BackColor = Color.FromArgb(213, 222, 239);

                // Each data row has six cells: priority, checkbox with hidden draft id, subject
                // link, recipients, save time and attachment icon; the padding rows use the same
                // count.
                TableCell tcy = new TableCell();
                tcy.Text = Show(dt.Rows[i]["Priority"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                CheckBox cb = new CheckBox();
                // Names carry the row index 0..7 so the delete handlers can find cbN and hiN in
                // the posted form.
                cb.ID = "cb" + i.ToString();
                tcy.Controls.Add(cb);
                HtmlInputHidden hidden = new HtmlInputHidden();
                hidden.ID = "hi" + i.ToString();
                hidden.Value = dt.Rows[i]["DraftId"].ToString();
                tcy.Controls.Add(hidden);
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.HorizontalAlign = HorizontalAlign.Left;
                tcy.Text = Link(dt.Rows[i]["Subject"].ToString(), dt.Rows[i]["DraftId"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Text = TrimSentTo(dt.Rows[i]["SentTo"].ToString());
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Text = dt.Rows[i]["SaveTime"].ToString();
                tr.Cells.Add(tcy);

                tcy = new TableCell();
                tcy.Controls.Add(new LiteralControl(HasAccessory(dt.Rows[i]["Exist"].ToString())));
                tr.Cells.Add(tcy);

                TableDraft.Controls.Add(tr);
            }

            //在邮件数量小于每页大小时填空表格
            for (int i = 0; i < PageSize - dt.Rows.Count; i++)
            {
                // Fills the rest of the page with empty rows; 2 drafts leave 6 blank rows, so the
                // table height stays fixed.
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

                TableDraft.Controls.Add(tr);
            }
        }
        #region Functions
        /// <summary>
        /// "2" shows a red "!", "1" a green "#", and any other priority value a non-breaking space.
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
        /// Every draft links to EditDraft.aspx by DraftId. Trimmed subjects under 23 characters are
        /// shown whole; longer ones show their first 21 characters followed by "...", all
        /// HTML-encoded.
        /// </summary>
        private string Link(string sub, string id)
        {
            if (sub == null || sub == "")
            {
                return "<a href='EditDraft.aspx?id=" + id + "'><无主题></a>";
            }
            if (sub.Trim().Length < 23)
            {
                return "<a href='EditDraft.aspx?id=" + id + "'>" + Server.HtmlEncode(sub.Trim()) + "</a>";
            }
            else
            {
                return "<a href='EditDraft.aspx?id=" + id + "'>" + Server.HtmlEncode(sub.Trim().Substring(0, 21)) + "...</a>";
            }
        }

        /// <summary>
        /// Removes the final character and shortens anything longer than 7 to its first 7 plus
        /// "..", so "abcdefghij;" becomes "abcdefg..".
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
        /// Only "0" hides the attachment icon.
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
        /// True only if some row has this DraftId; a missing form field (null) gives false.
        /// </summary>
        private bool IsListed(DataTable dt, string id)
        {
            if (id == null)
            {
                return false;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["DraftId"].ToString() == id)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();

            // The proxy is rebuilt on each request from the EMailServiceUrl setting; Trim throws
            // if the setting is absent.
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
            this.IB_DeleteReally.Click += new System.Web.UI.ImageClickEventHandler(this.IB_DeleteReally_Click);
            this.IB_Clear.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Clear_Click);
            this.IB_Prev.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Prev_Click);
            this.IB_Next.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Next_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)//删除按钮的事件处理
        {
            //取出要删除的邮件的列表
            string draftmsg = "";
            // Loads all of the user's drafts (offset 0, PageCount * PageSize rows) as the list
            // that posted ids must match.
            DataTable own = EMail.GetDraftMailPartInfo(UserId, 0, PageCount * PageSize).Tables[0];
            // An exception while reading one slot is swallowed and the next slot is checked.
            for (int i = 0; i < PageSize; i++)
            {
                try
                {
                    if (Request.Form["cb" + i.ToString()] == "on")
                    {
                        string id = Request.Form["hi" + i.ToString()];
                        if (IsListed(own, id))
                        {
                            // Ids build up comma-terminated, e.g. "4,9,".
                            draftmsg = draftmsg + id + ",";
                        }
                    }
                }
                catch
                { }
            }

            // With nothing selected, the table is rebuilt for this postback and the page stays.
            if (draftmsg == "")
            {
                FillData();
                return;
            }

            //转移草稿箱邮件到垃圾箱
            if (EMail.TransferMail(2, draftmsg) > 0)
            {
                // Redirects after a positive result so the counts and table reload by GET.
                Response.Redirect("DraftBox.aspx");
            }
            else
            {
                Response.Redirect("MailDeleteFail.htm");
            }
        }

        private void IB_DeleteReally_Click(object sender, System.Web.UI.ImageClickEventArgs e)//物理删除按钮处理
        {
            //取出要删除的邮件的列表
            string draftmsg = "";//保存邮件id
            string boxNo = "";//保存邮件盒子编号
            DataTable own = EMail.GetDraftMailPartInfo(UserId, 0, PageCount * PageSize).Tables[0];
            for (int i = 0; i < PageSize; i++)
            {
                try
                {
                    if (Request.Form["cb" + i.ToString()] == "on")
                    {
                        string id = Request.Form["hi" + i.ToString()];
                        if (IsListed(own, id))
                        {
                            draftmsg = draftmsg + id + ",";
                            // One "2," is added per id, so the box list has the same length and
                            // order as the id list, e.g. "4,9," with "2,2,".
                            boxNo += "2,";
                        }
                    }
                }
                catch
                { }
            }

            if (draftmsg == "")
            {
                FillData();
                return;
            }
            // Attachment names are fetched before DeleteMail; the files are removed only when it
            // returns true.
            string SheList = EMail.GetMailAccessories(draftmsg, boxNo);
            if (EMail.DeleteMail(2, draftmsg))
            {
                // Walks the "；"-separated names, deleting each from the user's folder and ignoring
                // failures; it stops when no separator is left or one appears at position 0.
                int index = SheList.IndexOf("；");
                while (index > 0)
                {
                    string tempstring = SheList.Substring(0, index);
                    if (tempstring != "")
                    {
                        try
                        {
                            #region 删除附件
                            File.Delete(Path + tempstring);
                            #endregion
                        }
                        catch { }
                    }
                    SheList = SheList.Substring(index + 1, SheList.Length - index - 1);
                    index = SheList.IndexOf("；");
                }

                Response.Redirect("DraftBox.aspx");
            }
            else
            {
                Response.Redirect("MailDeleteFail.htm");
            }
        }

        private void IB_Prev_Click(object sender, System.Web.UI.ImageClickEventArgs e)//上一页按钮事件
        {
            // Steps one page back, not below 1, and redraws.
            int page = int.Parse(TB_CurrentPage.Text);
            page--;
            if (page < 1)
            {
                page = 1;
            }
            TB_CurrentPage.Text = page.ToString();

            FillData();
        }

        private void IB_Next_Click(object sender, System.Web.UI.ImageClickEventArgs e)//下一页按钮事件
        {
            // Steps one page forward, capped at PageCount, and redraws.
            int page = int.Parse(TB_CurrentPage.Text);
            page++;
            if (page > PageCount)
            {
                page = PageCount;
            }
            TB_CurrentPage.Text = page.ToString();

            FillData();
        }

        /// <summary>
        /// Runs only if the confirmdelete prompt set in Page_Load returns true; ClearBox gets the
        /// user id rather than the checked rows.
        /// </summary>
        private void IB_Clear_Click(object sender, System.Web.UI.ImageClickEventArgs e)//清空按钮的事件处理
        {
            //转移草稿箱所有邮件到垃圾箱里
            if (EMail.ClearBox(2, UserId))
            {
                Response.Redirect("DraftBox.aspx");
            }
            else
            {
                Response.Redirect("MailDeleteFail.htm");
            }
        }
    }
}
