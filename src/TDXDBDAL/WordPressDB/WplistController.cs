/*
 * Exposes create, read, update and delete operations on Wplist rows for ASP.NET data-source
 * binding. The fetch methods fill a WplistCollection from SubSonic queries, and Insert and Update
 * build a Wplist from their parameters and save it under the UserName identity. That identity is
 * resolved once and cached for each controller instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Data.SqlClient;
using SubSonic;
using System.Linq;
using WordPressDB;
namespace WordPressDB {
/// <summary>
/// Controller class for Wplist
/// </summary>
[DataObject]
public partial class WplistController
{
    // Preload our schema..
    Wplist thisSchemaLoad = new Wplist();
    private string userName = String.Empty;
    protected string UserName
    {
        get
        {
            // An empty name is never cached, so the identity lookup repeats until a non-empty name
            // is found.
            if(userName.Length == 0)
            {
                if (HttpContext.Current != null)
                {
                    userName=HttpContext.Current.User.Identity.Name;
                }
                else
                {
                    userName=System.Threading.Thread.CurrentPrincipal.Identity.Name;
                }
            }
            return userName;
        }
    }


    [DataObjectMethod(DataObjectMethodType.Select, true)]    
    public WplistCollection FetchAll()
    {
        WplistCollection coll = new WplistCollection();
        Query qry = new Query(Wplist.Schema);
        coll.LoadAndCloseReader(qry.ExecuteReader());
        return coll;
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public WplistCollection FetchByID(object Id)
    {
        // This returns a collection rather than a single item, and the collection is empty when no
        // row has the given id.
        WplistCollection coll = new WplistCollection().Where("id", Id).Load();
        return coll;
    }
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public WplistCollection FetchByQuery(Query qry)
    {
        WplistCollection coll = new WplistCollection();
        coll.LoadAndCloseReader(qry.ExecuteReader());
        return coll;
    }

    [DataObjectMethod(DataObjectMethodType.Delete, true)]
    public bool Delete(object Id)
    {
        // This succeeds only if exactly one row was affected, so a missing id returns false.
        return (Wplist.Delete(Id) == 1);
    }
    
    [DataObjectMethod(DataObjectMethodType.Delete, false)]
    public bool Destroy(object Id)
    {
		return (Wplist.Destroy(Id) == 1);
    }
    

	/// <summary>
	/// Inserts a record, can be used with the Object Data Source
	/// </summary>
    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void Insert(string Namee,string Pwd,string Url)
	{
		// No Id is assigned here; only the three given fields are set before saving.
		Wplist item = new Wplist();

		item.Namee = Namee;

		item.Pwd = Pwd;

		item.Url = Url;

	
		item.Save(UserName);
	}
	/// <summary>
	/// Updates a record, can be used with the Object Data Source
	/// </summary>
    [DataObjectMethod(DataObjectMethodType.Update, true)]
    public void Update(long Id,string Namee,string Pwd,string Url)
	{
		Wplist item = new Wplist();
        // With the item marked old and loaded, Save updates the existing row with this Id instead
        // of adding a new one.
        item.MarkOld();
        item.IsLoaded = true;
		
		item.Id = Id;
		
		item.Namee = Namee;
		
		item.Pwd = Pwd;
		
		item.Url = Url;
		
	
		item.Save(UserName);
	}
}
}
