/*
 * Serves captcha images and runs the login checks that rest on them, keeping state in the ASP.NET
 * session. A request without "type" draws a 4-character code, stores it in Session["gif"] and
 * returns it as an image. Later "Check_Image" or "Check_Pass_Word" requests compare the posted
 * "image" value with that code, ignoring case. "Login_Check" verifies a username and an MD5 hash
 * against the login repository and fills the "d_" session keys that the staff handler reads. It
 * also sets an "ulogin" cookie. "Login_Check_dw" fills the same keys for a user ID, but only in a
 * session where "Check_Pass_Word" has already set "User_ID".
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;

using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using System.IO;
using Unity;

namespace UserServerce
{
    public class Sev_Image :  IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// A single static generator is shared by every request and every reused instance, so
        /// NextIndex locks it while reading.
        /// </summary>
        private static readonly System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();

        /// <summary>
        /// Reuse is possible because the only shared state is the static generator, which is locked
        /// during use.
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
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_User, Rep_Auto_User>();
            container.RegisterType<IRep_EncryptPassword, Rep_EncryptPassword>();
            container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login Rep_Login = container.Resolve<Rep_Auto_Login>();
            IRep_EncryptPassword pass_word = container.Resolve<Rep_EncryptPassword>();
            IRep_Auto_User Rep_User = container.Resolve<Rep_Auto_User>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Check_Image")
                {
                    // Here the stored code is only compared, not removed, so the same code can be
                    // checked again.
                    if (context.Session["gif"] != null)
                    {
                        // Both sides are lower-cased, so "aB3k" matches "AB3K"; the request must
                        // carry an "image" value when a code is stored.
                        if (context.Session["gif"].ToString().ToLower() == context.Request["image"].ToString().ToLower())
                        {
                            context.Response.Write("{\"info\":\"验证成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"验证失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"验证失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "reggister")
                {
                    string numb = "";
                    System.IO.MemoryStream stream = Create(out numb);
                    // This code goes to a separate key, "reg_gif", which none of the branches here
                    // compares against.
                    context.Session["reg_gif"] = numb;
                    // Clearing buffered output and then calling End makes the PNG bytes the whole
                    // response body.
                    context.Response.ClearContent();
                    context.Response.ContentType = "image/png";
                    context.Response.BinaryWrite(stream.ToArray());
                    context.Response.End();
                }
                else if (context.Request["type"].ToString() == "Check_Pass_Word")
                {
                    Auto_User entity = new Auto_User();
                    // The password is trimmed and hashed with MD5 before the comparison, so the
                    // repository compares hashes.
                    entity.Pass_Word = pass_word.EncryptPassword(context.Request["password"].ToString().Trim(), "MD5");
                    entity.User_Name = context.Request["username"].ToString().Trim();
                    entity.User_ID = Rep_User.Get_User_ID(entity.User_Name);
                    if (context.Session["gif"] != null)
                    {
                        string gif = context.Session["gif"].ToString();
                        // The code is removed before it is compared, so each captcha allows one
                        // password attempt and a wrong guess needs a new image.
                        context.Session.Remove("gif");
                        if (gif.ToLower() == context.Request["image"].ToString().ToLower())
                        {
                            if (Rep_User.Check_User(entity))
                            {
                                // After Check_User succeeds, the full record is reloaded so the
                                // session and the update use stored values rather than the posted
                                // ones.
                                entity = Rep_User.Get_Entity(entity.User_ID);
                                context.Session["f_user_name"] = entity.User_Name;
                                context.Session["f_pass_word"] = entity.Pass_Word;
                                context.Session["User_ID"] = entity.User_ID;
                                entity.Last_Time=DateTime.Now;
                                // LOCAL_ADDR is the server's own address for the connection, so
                                // Last_IP records that value.
                                entity.Last_IP = HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"];
                                // The counter and timestamps are saved through Update, but only on
                                // a successful check.
                                entity.Login_Count = entity.Login_Count + 1;
                                Rep_User.Update(entity);
                                context.Response.Write("{\"info\":\"验证成功\",\"status\":\"y\"}");
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"验证失败\",\"status\":\"n\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"验证失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"验证失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Login_Check")
                {
                    Auto_Login entity = new Auto_Login();
                    entity.User_Name = context.Request["username"].ToString();
                    // Unlike the branch above, the username and password are not trimmed here.
                    entity.Pass_Word = pass_word.EncryptPassword(context.Request["password"], "MD5");
                    entity = Rep_Login.Check_Login(entity);
                    if (entity != null)
                    {
                        entity.Last_Login_Time = DateTime.Now;
                        context.Session["d_user_name"] = entity.User_Name;
                        context.Session["d_pass_word"] = entity.Pass_Word;
                        context.Session["d_User_ID"] = entity.User_ID;
                        // 租赁后台（UZulin）的登录检查读登录 Cookie，账号与密码以 DES 加密
                        HttpCookie ulogin = new HttpCookie("ulogin");
                        // The ID is stored in clear, while name and password hash go through the
                        // "DESEncrypt" mode of the same encryption repository.
                        ulogin["ulogin_id"] = entity.User_ID.ToString();
                        ulogin["ulogin_name"] = pass_word.EncryptPassword(entity.User_Name, "DESEncrypt");
                        ulogin["ulogin_password"] = pass_word.EncryptPassword(entity.Pass_Word, "DESEncrypt");
                        context.Response.Cookies.Add(ulogin);
                        // On success "status" carries the user's type instead of "y"; on failure
                        // it is "0".
                        context.Response.Write("{\"info\":\"验证成功\",\"status\":\"" + entity.User_Type + "\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"验证失败\",\"status\":\"0\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Login_Check_dw")
                {
                    // The ID comes from the request, and the branch only proceeds when the session
                    // also holds "User_ID" from a passed password check.
                    int userid = Convert.ToInt32(context.Request["User_ID"].ToString());
                    Auto_Login entity = new Auto_Login();
                    entity = Rep_Login.Sele_by_ID(userid);
                    if (entity != null && context.Session["User_ID"] != null)
                    {
                        entity.Last_Login_Time = DateTime.Now;
                        context.Session["d_user_name"] = entity.User_Name;
                        context.Session["d_pass_word"] = entity.Pass_Word;
                        context.Session["d_User_ID"] = entity.User_ID;
                        context.Response.Write("{\"info\":\"验证成功\",\"status\":\"" + entity.User_Type + "\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"验证失败\",\"status\":\"0\"}");
                    }
                }
            }
            else
            {

                string numb = "";
                System.IO.MemoryStream stream = Create(out numb);
                // Stored under "gif", which is the key that "Check_Image" and "Check_Pass_Word"
                // compare against.
                context.Session["gif"] = numb;
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(stream.ToArray());
                context.Response.End();

            }

        }

        /// <summary>
        /// Returns a value from 0 to max-1 by reading four random bytes as an unsigned integer and
        /// taking it modulo max; for example, a raw value of 120 with max 59 gives 2. max must be
        /// positive.
        /// </summary>
        private static int NextIndex(int max)
        {
            byte[] buffer = new byte[4];
            lock (rng)
            {
                rng.GetBytes(buffer);
            }
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)max);
        }

        private string RndNum(int VcodeNum)
        {
            // The list has 59 comma-separated entries, matching NextIndex(59); 0, 1, l and O are
            // absent, and "p" and "P" each appear twice, so they come up twice as often as the
            // other characters.
            string Vchar = "2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,m,n,p,p,q,r,s,t,u,v,w,x,y,z,A,B,C,D,E,F,G,H,I,J,K,L,M,N,P,P,Q,R,S,T,U,V,W,X,Y,Z";
            string VcArray = Vchar;
            string[] VcArray1 = VcArray.Split(',');
            string number = "";
            // temple holds the previous index; -1 marks that no character has been drawn yet.
            int temple = -1;
            for (int i = 1; i < VcodeNum + 1; i++)
            {
                int t = NextIndex(59);
                // When two drawn indices in a row are equal, the whole code is discarded and drawn
                // again from scratch by recursion, so no two neighbouring characters come from the
                // same entry.
                if (temple != -1 && temple == t)
                {
                    return RndNum(VcodeNum);
                }

                temple = t;

                number += VcArray1[t];
            }
            return number;

        }

        public MemoryStream Create(out string VNum)
        {
            // The code is handed to the caller through the out parameter before drawing starts, so
            // the session stores exactly the text that is drawn.
            VNum = RndNum(4);
            System.Drawing.Bitmap Img = null;
            System.Drawing.Graphics g = null;
            System.IO.MemoryStream ms = null;
            Random rnd = new Random();
            Color[] c = { Color.Black };
            string[] font = { "宋体" };
            // The width is 18 pixels per character, so a 4-character code gives a 72×32 bitmap.
            Img = new Bitmap(VNum.Length * 18, 32);
            g = Graphics.FromImage(Img);
            g.Clear(Color.White);
            for (int i = 0; i < VNum.Length; i++)
            {
                // Random.Next(0) always returns 0, which picks the single colour and font in the
                // one-element arrays.
                int cindex = rnd.Next(0);
                int findex = rnd.Next(0);
                Font f = new System.Drawing.Font(font[findex], 19, System.Drawing.FontStyle.Bold);
                Brush b = new System.Drawing.SolidBrush(c[cindex]);
                // Characters at odd positions (i = 0, 2) sit 4 pixels down and those at even
                // positions (i = 1, 3) 2 pixels down, giving a slight stagger.
                int ii = 4;
                if ((i + 1) % 2 == 0)
                {
                    ii = 2;
                }
                // Characters step 12 pixels apart starting at x = 3, so four characters land at 3,
                // 15, 27 and 39.
                g.DrawString(VNum.Substring(i, 1), f, b, 3 + (i * 12), ii);
            }
            ms = new System.IO.MemoryStream();
            // The stream is returned still open and positioned at the end; callers use ToArray,
            // which reads the whole buffer regardless of position.
            Img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            g.Dispose();
            Img.Dispose();
            return ms;
        }
    }
}
