<%@ WebService Language="C#" Class="Lists" %>
// Stand-in of SharePoint's Lists web service (/_vti_bin/Lists.asmx), for running VelbeLio without a
// SharePoint server. GetListItems answers with the rows stored in <listName>.xml in the data folder
// (LISTS_DIR, else stubs/lists/), wrapped as SharePoint wraps them; it does not evaluate the CAML query.
using System;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

[WebService(Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
public class Lists : WebService
{
    [WebMethod]
    public XmlNode GetListItems(string listName, string viewName, XmlNode query, XmlNode viewFields, string rowLimit, XmlNode queryOptions, string webID)
    {
        string folder = Environment.GetEnvironmentVariable("LISTS_DIR");
        if (String.IsNullOrEmpty(folder))
        {
            folder = Path.Combine(HttpRuntime.AppDomainAppPath, "lists");
        }
        string file = Path.Combine(folder, listName + ".xml");
        if (!File.Exists(file))
        {
            throw new SoapException("Listen findes ikke: " + listName, SoapException.ClientFaultCode);
        }

        XmlDocument data = new XmlDocument();
        data.Load(file);

        XmlDocument answer = new XmlDocument();
        XmlElement listitems = answer.CreateElement("listitems");
        listitems.SetAttribute("xmlns:rs", "urn:schemas-microsoft-com:rowset");
        listitems.SetAttribute("xmlns:z", "#RowsetSchema");
        XmlElement rows = (XmlElement)answer.ImportNode(data.DocumentElement, true);
        rows.SetAttribute("ItemCount", rows.GetElementsByTagName("z:row").Count.ToString());
        listitems.AppendChild(rows);
        return listitems;
    }
}
