/*
 * Serves the home pages and a login flow. LoginOmev looks for the posted user value among the
 * email entries of an XML catalog, sets the session "login" flag on a match and redirects to Menu.
 * Menu sends visitors without that flag back to Index, which receives a failed lookup through its
 * login query parameter.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Xml.XPath;
using System.Xml;
using Microsoft.AspNet.Identity.Owin;

namespace WebApplication1.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// login defaults to true so a plain visit shows no failure state; LoginOmev passes false
        /// after a miss.
        /// </summary>
        public ActionResult Index(bool login = true)
        {
            ViewBag.login = login;
            return View();
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }

        public ActionResult Menu()
        {
            // Any non-null session value counts as logged in; in this controller only LoginOmev
            // sets it.
            if (Session["login"] == null) return RedirectToAction("Index");
            ViewBag.Message = "Your contact page.";

            return View();
        }

        public ActionResult LoginOmev( FormCollection form)
        {
            // Validate user
            var userName = form["user"];
            var password = form["password"];

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(Server.MapPath("../Data/asociados.xml"));

            XmlNodeList asociados = xdoc.SelectSingleNode("catalog").SelectNodes("asociado");

            bool wasFound = false;

            foreach (XmlNode node in asociados)
            {
                String email = node["email"].InnerText;
               string clave = node["estado"].InnerText;

                // The comparison is exact and case-sensitive, and the first matching entry ends
                // the search.
                if (email.Equals(userName))
                {
                    wasFound = true;
                    break;
                }
                         
            }

            if (wasFound)
            {
                Session["login"] = true;
                return RedirectToAction("Menu", "Home");
            }
                
            else
            {
                ViewBag.login = false;
                return RedirectToAction("Index", "Home", new { login = wasFound });
            }
        }

    }
}
