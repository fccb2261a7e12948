/*
 * Serves an admin listing of second-hand car posts over HTTP and applies list actions to it,
 * picking the action from the request's "type" value. Each request builds its own Unity container
 * and repository, so nothing is carried from one call to the next. Sele_First only queries.
 * Set_Top edits one record and answers with a small JSON status object. The other recognised types
 * take a comma-separated ID list, apply a delete or a flag change through the repository, then
 * re-run Sele_Manage_Admin with the same paging and filter fields and write its result back. A
 * missing or unrecognised type writes nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;

using Unity;
using Unity.Resolution;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

namespace Serverces
{
    /// <summary>
    /// IRequiresSessionState makes ASP.NET load the caller's session with read-write access before
    /// ProcessRequest runs, which also serializes concurrent requests that share one session.
    /// </summary>
    public class Sev_2Car_Sell : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance for later requests; this holds because
        /// the handler has no fields and every value lives in locals of ProcessRequest.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            // A new container is created on every request, so the repository it produces is never
            // shared between requests or threads, even when the handler instance is.
            UnityContainer container = new UnityContainer();
            // Resolving the concrete Rep_Auto_2car type needs no prior registration, since Unity
            // builds it through its constructor; the empty override array changes nothing. Every
            // branch below uses the result only through the IRep_Auto_2car interface.
            IRep_Auto_2car rep = container.Resolve<Rep_Auto_2car>(new ResolverOverride[] { });


            // HttpRequest's indexer searches query string, form, cookies and server variables in
            // turn, so type may arrive by GET or POST. Each comparison below is exact,
            // whole-string and case-sensitive, so "Dele" matches but "dele" falls through with an
            // empty response.
            if (context.Request["type"] != null)
            {
                //每次页面加载前调用。
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();
                    //检索条件的所属位置
                    string area_ID = context.Request["area_ID"].ToString();


                    // Convert.ToInt32 turns a missing numeric field into 0 but throws
                    // FormatException on non-numeric text. ToString() on a missing person_type,
                    // title or area_ID throws NullReferenceException, so all three strings must be
                    // sent. Note the argument order differs from the reading order: area_ID comes
                    // second and rank precedes price. Whatever Sele_Manage_Admin returns becomes
                    // the whole response body.
                    context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID , person_type, year, title, state,  rank, price));
                }
                else if (context.Request["type"].ToString() == "Set_Top")
                {
                     

                    // Loads the single record named by ID; a missing ID converts to 0 and is
                    // passed to Get_Entity as 0.
                    DoMain.Models.Auto_2car m = rep.Get_Entity(Convert.ToInt32(context.Request["ID"]));
                    
                    // Only the exact string "0" clears the top flag; "1", "true" or any other
                    // present value sets it. A missing top parameter throws on ToString().
                    if (context.Request["top"].ToString() == "0")
                    {
                        m.If_Top = false;
                    }
                    else
                    {
                        m.If_Top = true;
                    }

                    // End_Time is parsed with the server culture's date rules. A missing value
                    // becomes DateTime.MinValue rather than failing, and unparseable text throws
                    // FormatException. The end time is written whether the flag is being set or
                    // cleared.
                    m.End_Time = Convert.ToDateTime(context.Request["End_Time"]);
                    // Set_Top_State receives the whole modified entity, and its boolean result
                    // alone chooses which JSON message is written.
                    if (rep.Set_Top_State(m))
                    {
                        // Hand-built JSON with status "y" and a message saying the change
                        // succeeded; no content type is set, so the body goes out with the
                        // response's default type.
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");

                    }
                    else
                    {
                        // The same JSON shape with status "n" and a message saying the change
                        // failed.
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                else
                {
                    


                // Every batch branch from here has the same shape. It splits str_ID, reads the
                // same filters as Sele_First, calls one repository action, then writes a freshly
                // queried page. Those filter fields carry the same rules: numbers default to 0
                // when missing, and the three strings must be present.
                if (context.Request["type"].ToString() == "Dele")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // area_ID is read last but is passed second to Sele_Manage_Admin, matching the
                    // Sele_First call.
                    string area_ID = context.Request["area_ID"].ToString();

                    // ids holds raw strings, unparsed. For example, "3,5,7" splits into "3", "5"
                    // and "7". An empty str_ID yields one empty element, and "3,5," yields "3",
                    // "5" and "".
                    if (rep.Dele(ids))
                    {
                        // Listing only after Dele has run means the returned page already reflects
                        // the deletion, using the page number the client sent.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID , person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Both outcomes write the same listing, so the response carries the page
                        // after the attempt and no success flag.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "post")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Same filter reading as the Dele branch; only the repository call below
                    // differs.
                    string area_ID = context.Request["area_ID"].ToString();

                    // post and nopost differ only in the boolean given to Set_Post: true here,
                    // false in the next branch.
                    if (rep.Set_Post(ids, true))
                    {
                        // The pageindex is passed through unchanged, so if the change shrinks the
                        // result set the client may get a page past the last one, depending on how
                        // Sele_Manage_Admin treats it.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Same listing as the success path, written after Set_Post reports
                        // failure.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "nopost")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Filters are read exactly as in the post branch so the refreshed page matches
                    // the view the client came from.
                    string area_ID = context.Request["area_ID"].ToString();

                    // false passes the opposite value to Set_Post with the same ID list and
                    // filters.
                    if (rep.Set_Post(ids, false))
                    {
                        // The listing is re-queried after the update so it shows the cleared flag.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // The failure path writes the identical listing.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "good")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Same field set as the other batch branches; area_ID again goes second in the
                    // call.
                    string area_ID = context.Request["area_ID"].ToString();

                    // good and nogood follow the same pattern through Set_Good, passing true to
                    // set and false to clear.
                    if (rep.Set_Good(ids, true))
                    {
                        // The refreshed page is built after Set_Good so the change is visible in
                        // it.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Failure also returns the listing rather than a JSON status like
                        // Set_Top's.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "nogood")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Filters read here must match the client's current view for the refreshed
                    // page to line up.
                    string area_ID = context.Request["area_ID"].ToString();

                    // false clears the flag through Set_Good for every ID in the list.
                    if (rep.Set_Good(ids, false))
                    {
                        // The listing is queried after the update with the unchanged page number.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Same output on failure.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "nook")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Last of the filter reads for this branch, in the shared order.
                    string area_ID = context.Request["area_ID"].ToString();

                    // nook is tested before ok, but since each check is whole-string equality the
                    // order does not matter. nook passes false to Set_Ok.
                    if (rep.Set_Ok(ids, false))
                    {
                        // The listing follows the update so it reflects the new state.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Failure writes the same listing.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "ok")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Field reading is identical to nook; only the boolean below changes.
                    string area_ID = context.Request["area_ID"].ToString();

                    // ok passes true to Set_Ok for the same comma-split ID list.
                    if (rep.Set_Ok(ids, true))
                    {
                        // Refreshed page written after the update.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Identical listing on failure.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "attestation")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Same filter fields, passed in the shared call order.
                    string area_ID = context.Request["area_ID"].ToString();

                    // attestation and noattestation toggle one flag through Set_attestation: true
                    // here, false in the last branch.
                    if (rep.Set_attestation(ids, true))
                    {
                        // The listing is re-queried after Set_attestation so the change shows.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Failure returns the same listing.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                else if (context.Request["type"].ToString() == "noattestation")
                {
                    //Auto管理的ID集合
                    string[] ids = context.Request["str_ID"].ToString().Split(',');
                    //分页的当前页
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    //检索条件的状态
                    int state = Convert.ToInt32(context.Request["state"]);
                    //检索条件的年份
                    int year = Convert.ToInt32(context.Request["year"]);
                    //检索条件的价格
                    int price = Convert.ToInt32(context.Request["price"]);
                    //检索条件的推荐
                    int rank = Convert.ToInt32(context.Request["rank"]);

                    //检索条件的类型
                    string person_type = context.Request["person_type"].ToString();
                    //检索条件的标题
                    string title = context.Request["title"].ToString();

                    // Final batch branch; a type value beyond this point matches nothing and the
                    // response stays empty.
                    string area_ID = context.Request["area_ID"].ToString();

                    // false clears the flag set by the attestation branch.
                    if (rep.Set_attestation(ids, false))
                    {
                        // Refreshed page written after the update.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                    else
                    {
                        // Same listing on failure, closing the shared pattern.
                        context.Response.Write(rep.Sele_Manage_Admin(pageindex, area_ID, person_type, year, title, state, rank, price));
                    }
                }
                }
            }
        }
    }
}
