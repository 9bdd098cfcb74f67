/*
 * Serves three grid views and three export actions over the same in-memory order list. Every
 * action first calls BindDataSource to fill the instance's order field. The views then get that
 * list through ViewBag, while the export actions pass it to an Excel, Word or PDF exporter. The
 * export actions receive the client grid's settings as a JSON string, which ConvertGridObject maps
 * onto a GridProperties object before the export runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Syncfusion.EJ.Export;
using System.Web.Script.Serialization;
using Syncfusion.JavaScript.Models;

namespace MvcApplication66.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Starts empty on each controller instance and is filled only by BindDataSource, which
        /// appends; one call therefore yields 45 orders.
        /// </summary>
        List<Orders> order = new List<Orders>();
        public ActionResult Index()
        {
            BindDataSource();
            ViewBag.datasource = order;
            return View();
        }
        public ActionResult Exporting()
        {
            BindDataSource();
            ViewBag.datasource = order;
            return View();
        }
        public ActionResult Scrolling()
        {
            BindDataSource();
            ViewBag.datasource = order;
            return View();
        }
        /// <summary>
        /// Appends five orders per pass for i = 1 to 9, giving 45 orders with IDs 10001 to 10045.
        /// For example, pass i = 1 starts at count 10000 and adds IDs 10001–10005 with freights
        /// 2.3, 3.3, 4.3, 5.3 and 6.3; count then moves to 10005 for the next pass.
        /// </summary>
        private void BindDataSource()
        {
            int count = 10000;
            for (int i = 1; i < 10; i++)
            {
                // Only the ALFKI and ANATR orders of each pass get customer arrays; the other
                // three keep the constructor's null default.
                Customer[] c1 = new Customer[2] { new Customer { CustNum = 5, OtherAddress = "Hello" }, new Customer { CustNum = 986, OtherAddress = "Other" }, };
                Customer[] c2 = new Customer[2] { new Customer { OtherAddress = "T", CustNum = 5 }, new Customer { CustNum = 777, OtherAddress = "other" }, };
                order.Add(new Orders(count + 1, "ALFKI", i, 2.3*i, "Mumbari", "Berlin",c1));
                order.Add(new Orders(count + 2, "ANATR", i + 2, 3.3*i, "Sydney", "Madrid",c2));
                order.Add(new Orders(count + 3, "ANTON", i + 1, 4.3*i, "NY", "Cholchester"));
                order.Add(new Orders(count + 4, "BLONP", i + 3, 5.3*i, "LA", "Marseille"));
                order.Add(new Orders(count + 5, "BOLID", i + 4, 6.3*i, "Cochin", "Tsawassen"));
                count += 5;
                               
            }
        }

        public void ExportToExcel(string GridModel)
        {
            ExcelExport exp = new ExcelExport();
            // Runs before exporting because the order field is empty until filled; the grid
            // settings come separately from the posted JSON.
            BindDataSource();
            GridProperties grid = ConvertGridObject(GridModel);
            exp.Export(grid, order, "Export.xlsx", Syncfusion.XlsIO.ExcelVersion.Excel2010, false, false, "flat-saffron");
        }
        public void ExportToWord(string GridModel)
        {
            WordExport exp = new WordExport();
            BindDataSource();
            GridProperties grid = ConvertGridObject(GridModel);
            exp.Export(grid, order, "Export.docx", false, false, "flat-saffron");
        }
        public void ExportToPdf(string GridModel)
        {
            PdfExport exp = new PdfExport();
            BindDataSource();
            GridProperties grid = ConvertGridObject(GridModel);
            exp.Export(grid, order, "Export.pdf", false, false, "flat-saffron");
        }
        /// <summary>
        /// Expects a JSON object, whose top-level entries enumerate as key/value pairs. Each key is
        /// matched to a public GridProperties instance property, ignoring case, and keys with no
        /// matching property are skipped.
        /// </summary>
        private GridProperties ConvertGridObject(string gridProperty)
        {
            var serializer = new JavaScriptSerializer();
            var model = (IEnumerable)serializer.Deserialize(gridProperty, typeof(IEnumerable));
            GridProperties gridModel = new GridProperties();
            foreach (KeyValuePair<string, object> item in model)
            {
                PropertyInfo propertyInfo = gridModel.GetType().GetProperty(item.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (propertyInfo != null)
                {
                    Type type = propertyInfo.PropertyType;
                    // Serializing the loosely typed value back to JSON and deserializing it as the
                    // property's declared type converts nested dictionaries and lists into that
                    // type, for example a column array into the property's collection type.
                    string propertyValue = serializer.Serialize(item.Value);
                    var value = serializer.Deserialize(propertyValue, type);
                    propertyInfo.SetValue(gridModel, value, null);
                }
            }
            return gridModel;
        }
        [Serializable()]
        public class Orders
        {
            public Orders()
            {

            }
            public Orders(long OrderId, string CustomerId, int EmployeeId, double Freight, string ShipCountry, string ShipCity, Customer[] Customer = null)
            {
                this.OrderID = OrderId;
                this.CustomerID = CustomerId;
                this.EmployeeID = EmployeeId;
                this.Freight = Freight;
                this.ShipCountry = ShipCountry;
                this.ShipCity = ShipCity;
                this.customer = Customer;
                              
            }
            public long OrderID { get; set; }

            public string CustomerID { get; set; }
            public int EmployeeID { get; set; }

            public double Freight { get; set; }

            public string ShipCountry { get; set; }

            public string ShipCity { get; set; }
        
            /// <summary>
            /// Holds the optional customer array passed to the constructor, or null when none is
            /// given.
            /// </summary>
            public Customer[] customer { get; set; }
        }

        public class Customer
        {
            public Customer()
            {

            }
            public Customer(string address, int custNum)
            {
                this.OtherAddress = address;
                this.CustNum = custNum;
            }
            public string OtherAddress { get; set; }
            public int CustNum { get; set; }
        }
    }
}
