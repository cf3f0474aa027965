/*
 * Exposes create, read, update and delete operations on Note rows for ASP.NET data-source binding.
 * The fetch methods load query results into a NoteCollection through SubSonic, while Insert and
 * Update build a Note from their parameters and save it. Both save paths pass the UserName
 * property, which resolves the caller's identity lazily and caches it for each controller
 * instance.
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
/// Controller class for Note
/// </summary>
[DataObject]
public partial class NoteController
{
    // Preload our schema..
    Note thisSchemaLoad = new Note();
    private string userName = String.Empty;
    protected string UserName
    {
        get
        {
            // The name is cached only once it is non-empty, so an anonymous caller whose name is
            // empty is looked up again on every access.
            if(userName.Length == 0)
            {
                // Outside a web request there is no HttpContext, so the thread principal supplies
                // the identity instead.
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
    public NoteCollection FetchAll()
    {
        NoteCollection coll = new NoteCollection();
        Query qry = new Query(Note.Schema);
        coll.LoadAndCloseReader(qry.ExecuteReader());
        return coll;
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public NoteCollection FetchByID(object Id)
    {
        // The filter is on the "id" column, so the result holds only the rows matching that key
        // and is empty if none match.
        NoteCollection coll = new NoteCollection().Where("id", Id).Load();
        return coll;
    }
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public NoteCollection FetchByQuery(Query qry)
    {
        NoteCollection coll = new NoteCollection();
        coll.LoadAndCloseReader(qry.ExecuteReader());
        return coll;
    }

    [DataObjectMethod(DataObjectMethodType.Delete, true)]
    public bool Delete(object Id)
    {
        // This is true only when exactly one row was affected; zero matches, or several rows
        // sharing the id, give false.
        return (Note.Delete(Id) == 1);
    }
    
    [DataObjectMethod(DataObjectMethodType.Delete, false)]
    public bool Destroy(object Id)
    {
		return (Note.Destroy(Id) == 1);
    }
    

	/// <summary>
	/// Inserts a record, can be used with the Object Data Source
	/// </summary>
    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void Insert(string Name,long Parent,DateTime? Timee,string P,string Tag,string Txt,long? Blogid)
	{
		Note item = new Note();

		item.Name = Name;

		item.Parent = Parent;

		item.Timee = Timee;

		item.P = P;

		item.Tag = Tag;

		item.Txt = Txt;

		item.Blogid = Blogid;

	
		item.Save(UserName);
	}
	/// <summary>
	/// Updates a record, can be used with the Object Data Source
	/// </summary>
    [DataObjectMethod(DataObjectMethodType.Update, true)]
    public void Update(string Name,long Id,long Parent,DateTime? Timee,string P,string Tag,string Txt,long? Blogid)
	{
		Note item = new Note();
        // Marking a fresh object as old and loaded makes Save treat it as an existing row keyed by
        // Id rather than inserting it.
        item.MarkOld();
        item.IsLoaded = true;
		
		item.Name = Name;
		
		item.Id = Id;
		
		item.Parent = Parent;
		
		item.Timee = Timee;
		
		item.P = P;
		
		item.Tag = Tag;
		
		item.Txt = Txt;
		
		item.Blogid = Blogid;
		
	
		item.Save(UserName);
	}
}
}
